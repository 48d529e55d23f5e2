/*
 * Decides once, in the static constructor, whether the addin is licensed, by checking every *.lic
 * file in the pmllib directory against an embedded RSA public key and then against its addin,
 * project, domain and expiry fields. Each file is split at a fixed marker line into signed text
 * and a signature written as space-separated decimal bytes, and a file that fails any step is
 * skipped with a reason in InvalidMessages. A file that passes sets Valid and adds a line to
 * ValidMessages, or to WarningMessages when it is within three weeks of expiry or inside the
 * seven-day grace period. The static constructor runs before the first use of any member, so
 * CheckAndWarn and CheckSilently only read results that are already fixed, and CheckAndWarn turns
 * the collected messages into a dialog.
 */
using Dravarix.Base.Utils.App;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Dravarix.Core.App {
    /// <summary>
    /// Class to checks the validity of a license of an Dravarix Addin <see cref="DravarixAddin"/>.
    /// </summary>
    internal static class LicenseCheck {
        // Public key to verify the signed license file.
        private const string PublicKey = "" +
            "6 2 0 0 0 164 0 0 82 83 65 49 0 64 0 0 " +
            "1 0 1 0 9 238 150 112 102 94 2 131 26 228 37 5 " +
            "150 36 159 181 106 146 244 75 226 10 113 223 65 72 207 7 " +
            "114 223 33 38 83 158 159 203 15 116 81 174 23 170 179 63 " +
            "112 94 193 206 184 12 46 105 124 72 103 126 13 97 102 126 " +
            "213 123 89 249 238 155 244 24 54 239 88 34 205 225 107 148 " +
            "207 187 224 57 212 229 82 225 113 64 142 163 79 187 195 84 " +
            "124 228 105 87 186 159 82 147 0 33 195 111 223 82 230 71 " +
            "96 187 30 228 61 19 210 11 97 71 222 168 190 230 13 212 " +
            "38 56 243 127 179 8 14 105 77 170 28 238 239 206 199 217 " +
            "139 15 171 99 224 72 217 240 222 37 148 240 24 212 13 206 " +
            "235 255 69 142 81 255 212 31 52 56 98 232 17 211 127 231 " +
            "181 73 244 48 235 157 181 215 9 101 60 62 25 32 93 175 " +
            "152 10 230 24 31 70 99 154 27 40 51 224 173 252 26 218 " +
            "151 3 7 248 209 169 213 227 169 125 175 15 217 35 52 13 " +
            "99 128 64 227 101 80 42 44 244 111 88 143 27 71 180 109 " +
            "2 211 166 18 204 81 190 108 221 189 160 129 216 22 42 140 " +
            "221 221 146 77 7 59 224 74 142 192 227 8 224 141 107 122 " +
            "158 129 36 97 237 131 203 91 14 204 198 193 46 5 228 204 " +
            "143 128 243 13 97 137 34 137 14 132 120 149 217 129 3 42 " +
            "145 245 134 138 160 83 91 148 153 78 196 153 111 243 50 145 " +
            "92 18 28 169 154 25 238 191 247 44 230 165 12 207 190 245 " +
            "47 248 236 250 153 224 248 101 105 92 255 187 108 21 208 220 " +
            "175 137 117 232 196 11 216 176 200 46 137 21 64 155 12 237 " +
            "8 121 115 151 184 138 177 26 212 44 241 120 44 175 125 26 " +
            "211 1 246 96 204 249 141 96 238 115 143 74 218 44 249 131 " +
            "142 91 24 120 144 30 26 113 119 231 54 32 20 17 149 87 " +
            "48 143 161 217 205 138 70 34 244 181 253 26 100 38 171 252 " +
            "223 146 182 45 252 243 121 148 72 246 182 222 252 217 64 51 " +
            "11 240 251 242 102 239 190 155 129 32 24 247 33 51 120 157 " +
            "153 35 50 67 201 7 2 178 187 61 113 164 147 116 92 85 " +
            "216 34 120 223 119 135 141 9 56 99 96 153 125 98 84 88 " +
            "38 234 242 97 11 212 136 95 235 7 36 202 185 213 163 247 " +
            "144 219 203 236 63 83 165 197 191 216 234 211 219 63 179 3 " +
            "32 206 9 200 91 44 198 194 208 88 37 70 158 145 96 51 " +
            "21 61 100 226 226 200 152 145 150 217 71 34 152 244 35 173 " +
            "154 134 101 30 88 123 27 79 188 250 87 112 104 125 43 148 " +
            "15 31 131 196 52 245 59 31 107 36 174 95 139 160 140 77 " +
            "18 67 234 176 114 156 154 35 4 186 80 94 68 147 223 64 " +
            "147 113 133 195 125 48 25 130 86 242 113 210 186 215 130 115 " +
            "192 207 106 83 90 170 54 59 136 56 90 157 30 114 113 88 " +
            "249 40 18 141 65 46 114 128 31 222 193 113 101 236 202 199 " +
            "21 103 243 98 83 45 178 161 222 251 188 185 236 151 224 149 " +
            "34 84 53 29 172 21 96 24 201 25 197 32 108 140 64 176 " +
            "253 186 109 153 181 95 50 175 22 12 136 19 163 153 80 84 " +
            "35 194 240 125 175 232 106 232 47 240 137 93 163 238 29 245 " +
            "64 4 99 77 169 219 144 128 0 216 0 219 146 203 212 204 " +
            "41 170 127 223 70 91 9 216 64 190 233 238 83 26 94 32 " +
            "70 165 237 212 148 217 247 214 2 132 183 114 18 151 42 187 " +
            "96 133 49 40 196 170 86 186 238 225 201 167 117 78 145 231 " +
            "36 0 7 210 148 242 119 4 242 101 217 235 105 214 139 160 " +
            "222 61 37 236 135 167 111 121 151 10 83 183 119 194 223 223 " +
            "87 24 68 216 48 163 38 149 158 173 199 161 253 250 212 129 " +
            "197 191 101 167 237 39 165 208 159 207 200 153 181 178 231 175 " +
            "102 211 129 114 159 93 7 69 127 79 4 184 176 54 111 60 " +
            "117 24 195 132 104 67 68 54 146 228 120 248 119 253 59 116 " +
            "191 228 35 63 245 193 127 109 190 248 191 108 74 85 69 46 " +
            "12 231 33 247 209 40 128 28 255 46 223 228 115 13 50 151 " +
            "150 161 234 228 52 183 197 162 156 106 191 36 12 54 20 116 " +
            "230 64 246 142 150 13 77 103 59 99 195 17 193 37 251 88 " +
            "220 174 67 122 194 209 57 177 217 17 67 160 237 137 190 18 " +
            "229 208 134 121 217 246 172 36 200 65 209 149 240 146 226 131 " +
            "83 59 171 101 51 162 85 11 70 110 52 250 187 226 65 201 " +
            "137 112 179 87 242 18 145 114 47 64 236 111 124 53 144 89 " +
            "26 65 131 105 213 50 100 145 108 228 136 203 154 186 211 114 " +
            "95 170 163 221 244 243 165 76 46 238 228 194 170 8 193 153 " +
            "167 150 189 153 112 29 134 131 67 118 251 5 254 59 176 133 " +
            "22 120 19 243 172 162 236 151 56 81 232 125 112 219 45 17 " +
            "70 239 146 107 75 245 70 215 28 44 58 19 165 235 71 40 " +
            "52 113 88 226 244 47 53 33 132 43 90 145 232 27 60 66 " +
            "129 15 68 167 11 123 29 206 68 67 87 38 215 2 233 30 " +
            "54 7 77 168 3 145 2 177 185 208 146 225 102 160 38 137 " +
            "117 228 104 141 250 155 239 5 59 185 220 25 27 171 223 105 " +
            "109 229 20 195 209 18 179 9 198 234 94 141 223 249 219 227 " +
            "93 107 126 142 189 120 121 174 131 62 72 224 220 218 181 204 " +
            "197 153 185 39 163 114 59 102 11 59 250 55 234 200 138 151 " +
            "223 31 126 31 152 37 255 174 124 48 185 166 119 201 103 16 " +
            "113 28 70 109 226 237 250 51 120 79 243 58 32 178 102 183 " +
            "183 223 202 199 2 44 92 179 210 65 54 67 128 145 141 25 " +
            "168 34 210 26 7 246 125 240 123 5 40 139 118 119 20 208 " +
            "168 182 208 85 94 208 44 196 222 62 95 75 231 191 175 96 " +
            "173 73 232 251 114 49 89 255 51 148 99 37 218 45 105 232 " +
            "24 245 30 146 30 173 239 162 13 208 220 106 38 228 230 45 " +
            "79 13 101 88 77 247 67 168 99 42 181 254 203 67 220 139 " +
            "6 225 1 77 135 246 3 93 109 116 202 217 72 75 122 81 " +
            "220 251 198 127 180 19 76 197 161 132 209 165 247 242 80 200 " +
            "152 224 52 132 210 170 42 25 167 109 22 202 99 3 145 21 " +
            "124 228 109 132 217 24 35 15 32 144 122 164 134 207 153 23 " +
            "204 65 89 219 186 246 47 21 29 229 52 200 104 234 82 67 " +
            "74 21 149 133 185 86 63 19 77 97 187 121 85 70 248 218 " +
            "210 72 164 194 104 9 239 14 174 37 130 125 72 221 105 138 " +
            "151 34 237 79 142 154 187 28 216 109 195 195 207 157 245 60 " +
            "195 78 206 50 94 156 55 108 65 102 237 11 11 40 235 224 " +
            "223 149 49 17 39 251 155 103 76 80 211 214 184 206 73 253 " +
            "2 100 20 95 101 30 145 144 216 203 109 203 243 132 69 189 " +
            "133 203 133 2 86 178 42 214 141 37 216 115 97 95 208 32 " +
            "147 134 241 175 96 164 142 108 83 131 211 129 24 172 128 130 " +
            "131 146 120 67 242 54 142 124 143 113 129 191 135 208 139 161 " +
            "113 227 12 3 245 211 113 73 160 110 144 76 14 118 140 211 " +
            "203 153 189 40 190 185 98 149 58 13 127 105 95 44 218 93 " +
            "189 79 6 9 67 129 168 161 156 128 20 164 145 4 31 198 " +
            "190 91 156 147 180 158 59 124 184 125 180 191 29 205 113 80 " +
            "62 42 75 27 122 54 51 29 72 1 146 174 32 87 73 241 " +
            "45 97 71 38 73 201 136 92 27 7 71 212 89 23 245 2 " +
            "215 150 239 45 113 230 116 127 189 73 46 33 199 69 249 76 " +
            "247 81 105 29 192 43 76 92 175 247 200 247 73 139 134 216 " +
            "48 49 97 207 191 80 141 103 211 145 164 22 64 188 221 204 " +
            "218 229 155 47 203 133 174 185 57 36 93 187 174 113 121 188 " +
            "215 248 110 58 148 54 23 33 21 136 10 220 85 192 174 158 " +
            "35 173 146 64 189 88 138 179 9 74 129 18 84 115 178 80 " +
            "246 91 51 107 55 241 123 146 182 228 205 38 123 166 98 189 " +
            "140 21 244 91 172 34 247 191 130 44 228 236 219 7 251 222 " +
            "22 227 150 179 61 231 86 188 214 129 209 61 34 23 229 55 " +
            "158 229 139 5 188 205 250 56 237 151 93 80 49 222 179 94 " +
            "36 12 161 211 3 172 206 21 31 89 211 227 56 11 62 220 " +
            "225 160 73 166 202 230 204 128 192 36 88 63 156 197 183 162 " +
            "63 249 220 155 213 3 245 141 174 56 171 53 104 210 209 235 " +
            "57 86 246 28 147 101 85 252 195 203 8 112 236 29 16 105 " +
            "6 246 168 57 196 63 213 64 70 36 24 91 105 56 254 30 " +
            "241 68 145 8 35 217 20 148 6 76 130 43 209 106 237 70 " +
            "215 206 29 19 2 41 22 66 229 63 120 221 142 70 82 224 " +
            "171 198 97 241 29 139 181 194 31 161 161 76 208 64 62 20 " +
            "235 96 61 132 145 4 255 212 246 27 220 147 241 226 127 141 " +
            "77 255 163 100 241 121 87 98 115 11 128 254 137 215 24 172 " +
            "197 191 130 103 255 81 121 170 75 169 160 23 50 230 226 34 " +
            "157 181 161 1 64 194 246 81 80 92 228 142 79 56 233 112 " +
            "33 209 240 125 23 42 179 132 51 191 159 118 73 162 76 15 " +
            "165 112 94 177 99 109 249 143 92 8 12 38 39 122 157 183 " +
            "57 37 35 119 198 179 61 184 127 44 16 127 28 136 211 89 " +
            "40 80 198 179";

        /// <summary>
        /// Separates the signed text from the signature. It begins and ends with \n and files are
        /// converted to LF first, so it must stand on a line of its own, and the text before it is
        /// exactly what was signed, without its final line break.
        /// </summary>
        private const string SplitString =
            "\n<-- DRAVARIX License File - please do not change anything -->\n";

        /// <summary>
        /// Grace period in seconds: 3600 × 24 × 7 = 604,800. It is added to a file's expiry to
        /// decide whether the file is rejected as expired or only raises a warning.
        /// </summary>
        private const int GraceTime = 3600 * 24 * 7;  // 7 days

        /// <summary>
        /// Get-only auto-property, so only the static constructor can assign it. It becomes true as
        /// soon as one file passes every check, stays false otherwise, and cannot change
        /// afterwards.
        /// </summary>
        internal static bool Valid { get; }

        /// <summary>
        /// Holds the reason each rejected file was skipped, in the order the files were read.
        /// CheckAndWarn joins them into the failure dialog.
        /// </summary>
        private static List<string> InvalidMessages { get; } = new List<string>();

        /// <summary>
        /// Holds a line for each file that passed but is past expiry or due within three weeks.
        /// CheckAndWarn clears this list after showing it once.
        /// </summary>
        private static List<string> WarningMessages { get; } = new List<string>();

        /// <summary>
        /// Holds one line per file that passed with no warning. If it has any entry, CheckAndWarn
        /// shows no expiry dialog.
        /// </summary>
        private static List<string> ValidMessages { get; } = new List<string>();

        /// <summary>
        /// Static constructor to check for license. Reads the license files and verifies their signatures
        /// with the RSA public key in <see cref="PublicKey"/>.
        /// If no license file is valid, <see cref="LicenseCheck"/>.<see cref="Valid"/> is set to false,
        /// otherwise true.
        /// </summary>
        static LicenseCheck() {
            // The reference time is the latest of the UTC clock, the PML session time and each
            // database's last session date. A file counts as expired if any of these is past its
            // expiry.
            DateTime expirationDate = DateTime.UtcNow;
            DateTime date = PmlNet.PmlSession.DateTime;
            if (date > expirationDate)
                expirationDate = date;
            // Search last time on any db
            foreach (Aveva.Core.Database.Db db in Aveva.Core.Database.MDB.CurrentMDB.GetDBArray()) {
                DateTime dbTime = db.LatestSessionOnDb.Date;
                if (dbTime > expirationDate)
                    expirationDate = dbTime;
            }
            // Create RSA public key provider
            var key = new RSACryptoServiceProvider();
            // The key is stored as space-separated decimal byte values forming a CSP key blob.
            // GetBytesFromString turns it back into bytes, and this one key verifies every file.
            key.ImportCspBlob(GetBytesFromString(PublicKey));

            // Find and check all license files and read their information
            // if at least one is valid, execution may continue
            foreach (string licenceFile in GetLicenseFiles()) {
                string fileText;
                using(var reader = new StreamReader(licenceFile, Encoding.UTF8)) {
                    // CRLF endings become LF before the search and the hash. A file saved with
                    // Windows line endings therefore still matches the LF marker and hashes to the
                    // same bytes as the LF text.
                    fileText = reader.ReadToEnd().Replace("\r\n","\n");
                }
                // The first occurrence of the marker splits the file. A file without the marker is
                // rejected as an invalid structure before any signature work.
                int index = fileText.IndexOf(SplitString,StringComparison.InvariantCulture);
                if (index<0) {
                    InvalidMessages.Add("Skipping license file '"+licenceFile+"': Invalid structure.");
                    continue;
                }

                string content = fileText.Substring(0, index);
                // Everything after the marker is the signature as decimal bytes separated by
                // single spaces. A token byte.Parse cannot read, such as an empty one from two
                // adjacent spaces, throws out of the static constructor instead of adding a
                // message.
                byte[] signature = GetBytesFromString(fileText.Substring(index + SplitString.Length));

                // The hashed data is the UTF-8 encoding of the text before the marker, so changing
                // even one character there changes the SHA-512 digest and fails the check.
                byte[] data = new UTF8Encoding().GetBytes(content);
                SHA512 sha = SHA512.Create();

                // VerifyData hashes the data with SHA-512 and checks the signature against that
                // digest using the imported public key. A file that fails is skipped before its
                // fields are parsed.
                bool valid = key.VerifyData(data, sha, signature);
                if (!valid) {
                    InvalidMessages.Add("Skipping license file '"+licenceFile+"': Invalid signature.");
                    continue;
                }
                // Each line must read key=value, with the key addin, project, domain or expiry. An
                // empty line or any other key stops parsing and rejects the file. A line with no
                // '=' throws because parts[1] does not exist, a repeated key keeps its last value,
                // and a value is cut at a second '='.
                string[] settingsStrings = content.Split('\n');
                bool recognized = true;

                string requiredAddin = "";
                string requiredProject = "";
                string requiredDomain = "";
                // default(DateTime) stands for a missing expiry key. It is tested only after the
                // addin, project and domain checks pass.
                DateTime expires = new DateTime();

                foreach (string settingString in settingsStrings) {
                    string[] parts = settingString.Split('=');
                    switch (parts[0]) {
                        case "addin":   requiredAddin = parts[1]; break;
                        case "project": requiredProject = parts[1]; break;
                        case "domain":  requiredDomain = parts[1]; break;
                        // DateTime.Parse uses the current culture, so the expiry text is read in
                        // the date format of the machine running the check.
                        case "expiry":  expires = DateTime.Parse(parts[1]);      break;
                        default:        recognized = false; break;
                    }
                    if (!recognized)
                        break;
                }

                if (!recognized) {
                    InvalidMessages.Add("Skipping license file '"+licenceFile+"': Invalid content.");
                    continue;
                }

                // The addin value must equal DravarixAddin.Customer, ignoring case. If the file
                // has no addin key, the empty string is what gets compared.
                if (!String.Equals(DravarixAddin.Customer, requiredAddin, StringComparison.InvariantCultureIgnoreCase)) {
                    InvalidMessages.Add("Skipping license file '"+licenceFile+"': Only valid for "+ requiredAddin + ".");
                    continue;
                }

                // An empty or absent project makes the file valid for any project. Otherwise the
                // value must equal the current project's name, ignoring case.
                if (!String.IsNullOrEmpty(requiredProject) && !String.Equals(Aveva.Core.Database.Project.CurrentProject.Name, requiredProject, StringComparison.InvariantCultureIgnoreCase)) {
                    InvalidMessages.Add("Skipping license file '"+licenceFile+"': Only valid for project '"+ requiredProject + "'.");
                    continue;
                }

                if (!String.IsNullOrEmpty(requiredDomain)) {
                    string userDomain = System.Security.Principal.WindowsIdentity.GetCurrent().Name;
                    int index2 = userDomain.IndexOf('\\');
                    if (index2 < 0 || !String.Equals(userDomain.Substring(0, index2), requiredDomain, StringComparison.InvariantCultureIgnoreCase)) {
                        InvalidMessages.Add("Skipping license file '"+licenceFile+"': Only valid for domain '" + requiredDomain + "'.");
                        continue;
                    }
                }
                if (expires == new DateTime()) {
                    InvalidMessages.Add("Invalid license file '" + licenceFile + "': Missing expiry time.");
                    continue;
                }

                // in case of an expiration there will be a grace time of 7 days
                // afterwards the license is expired
                else if (expirationDate > expires.AddSeconds(GraceTime)) {
                    // Example: an expiry of 1 March 00:00 plus 604,800 seconds gives 8 March
                    // 00:00. A reference time on 9 March rejects the file, while 5 March falls
                    // through to the warning checks below.
                    InvalidMessages.Add("Skipping license file '"+licenceFile+"': Expired since "+expires.ToLongDateString()+".");
                    continue;
                }
                // A file past expiry but inside the grace period still counts as valid, only with
                // a warning. The second branch uses 3600 × 24 × 21 = 1,814,400 seconds, so with an
                // expiry on 30 March, any reference time after 9 March also warns.
                if (expirationDate > expires) {
                    WarningMessages.Add("Expiring license file '"+licenceFile+"': License Time has expired since "+expires.ToLongDateString()+".");
                    // Records that at least one file raised a warning. Nothing in this class
                    // resets it.
                    SingleWarning = true;
                }
                else if (expirationDate > expires.AddSeconds(-3600 * 24 * 21)) {
                    // expires within the next 3 weeks
                    WarningMessages.Add("Expiring license file '"+licenceFile+"': License Time will expired at "+expires.ToLongDateString()+".");
                    SingleWarning = true;
                }
                else {
                    // Only files more than three weeks from expiry produce this message. Project
                    // and domain appear in the text only when the file set them.
                    ValidMessages.Add("Correct license file '"+licenceFile+"': " + DravarixAddin.Name+" "+DravarixAddin.Version+
                                      " is licenced "+(String.IsNullOrEmpty(requiredProject)?"":"for '"+requiredProject+"' ")+(String.IsNullOrEmpty(requiredDomain)?"":"in domain '"+requiredDomain+"' ")+"until "+
                                      expires.ToLongDateString()+".");
                }
                // Every file that passes all checks reaches this line, including files in the
                // warning state, so one such file is enough to make Valid true.
                Valid = true;
            }
            // Console output lists valid lines first, then warnings, then rejections, whatever
            // order the files were read in.
            foreach (var s in ValidMessages.Concat(WarningMessages).Concat(InvalidMessages))
                Console.WriteLine(s);
            if(!Valid)
                Console.WriteLine("No valid license for "+DravarixAddin.Name+" "+DravarixAddin.Version+" available.");
        }

        /// <summary>
        /// Method to check for license with user warning if failed.
        /// </summary>
        /// <returns>True if license valid.</returns>
        public static bool CheckAndWarn() {
            // When no file passed, the dialog shows every rejection reason the static constructor
            // collected.
            if (!Valid) {
                System.Windows.Forms.MessageBox.Show("No valid license file found.\n\n" +
                                                     string.Join("\n", InvalidMessages.ToArray()) +
                                                     "\n\nPlease contact your addin provider to obtain a new license.",
                    "No valid license available", System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Hand);
            }
            else if (Valid && !ValidMessages.Any() && WarningMessages.Any()) {
                // The expiry dialog appears only when every passing file is in the warning state,
                // because any file without a warning adds a line to ValidMessages.
                System.Windows.Forms.MessageBox.Show("License about to expire:\n\n" +
                                                    string.Join("\n", WarningMessages.ToArray()) +
                                                     "\n\nPlease contact your addin provider to obtain a new license.",
                    "License Information", System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Asterisk);
                // Clearing the list means the warning shows on the first call only; later calls
                // return Valid without a dialog.
                WarningMessages.Clear();
            }
            return Valid;
        }
        /// <summary>
        /// Method to check for license without warning.
        /// </summary>
        /// <returns>True if license valid.</returns>
        public static bool CheckSilently() {
            // Reading Valid runs the static constructor if it has not run yet, so the first call
            // to any member pays for reading and verifying all files.
            return Valid;
        }

        /// <summary>
        /// Set to true whenever a file is in the warning state. Unlike WarningMessages,
        /// CheckAndWarn does not clear it.
        /// </summary>
        internal static bool SingleWarning {
            get;
            private set;
        }

        /// <summary>
        /// Enumerates the license files (*.lic) in the pmllib directory.
        /// </summary>
        /// <returns></returns>
        private static IEnumerable<string> GetLicenseFiles() {
            // Only the top level of AvevaAddin.PmllibDirectory is searched. If that directory does
            // not exist, Directory.GetFiles throws.
            foreach(var path in Directory.GetFiles(AvevaAddin.PmllibDirectory, "*.lic"))
                yield return path;
        }

        private static string GetStringFromBytes(byte[] bytes) {
            // Writes bytes as decimal values joined by single spaces, so {10, 255, 3} becomes "10
            // 255 3". This is the same format GetBytesFromString reads.
            return string.Join(" ", bytes.Select(b => b.ToString()).ToArray());
        }

        private static byte[] GetBytesFromString(string str) {
            // Splits on single spaces and parses each token as a byte, so "10 255 3" gives {10,
            // 255, 3}. A value above 255 or an empty token throws.
            return str.Split(' ').Select(s => byte.Parse(s)).ToArray();
        }
    }

}
