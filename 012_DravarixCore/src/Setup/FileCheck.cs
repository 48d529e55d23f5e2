/*
 * Checks that required add-in files exist and, when an expected SHA-256 hash is given, that their
 * content matches it. Each AddinFileType supplies a caption, an environment variable name and a
 * lazily computed list of search directories, and each RequiredFile pairs a file name with one of
 * these types. CheckFiles walks the three types in AvevaFileTypes and searches each file's
 * directories in order. It writes Pass or Fail lines to a LogSummary, plus the search paths for
 * any type that had a problem.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Dravarix.Base.Utils;
using Dravarix.Core.PmlNet;

namespace Dravarix.Core.Setup
{
    public static class FileCheck
    {
        public static List<RequiredFile> RequiredFiles { get; } = new List<RequiredFile>();

        /// <summary>
        /// PMLLIB paths come from the single PmllibDirectory, read on the first Paths access rather
        /// than from an environment variable.
        /// </summary>
        public static AddinFileType PmllibFile { get; } =
            new AddinFileType("PMLLIB", getPaths: () => new List<string> { App.AvevaAddin.PmllibDirectory } );

        public static AddinFileType PmluiFile { get; } = new AddinFileType("PMLUI");
        /// <summary>
        /// UIC files are searched in the CAF_UIC_PATH directories; PMLUI uses a variable named
        /// after its caption.
        /// </summary>
        public static AddinFileType UicFile { get; } = new AddinFileType("UIC", "CAF_UIC_PATH");

        public static ICollection<AddinFileType> AvevaFileTypes { get; } = new[] { PmllibFile, PmluiFile, UicFile };

        public static LogSummary CheckFiles()
        {
            var log = new LogSummary();

            log.AddBlock("Check existence of required files", 2);

            foreach (var fileType in AvevaFileTypes)
            {
                log.AddBlock($"Checking {fileType.Caption} files", 3);

                var anyFileNotFound = false;

                // AddinFileType does not override Equals, so a file belongs to a type only through
                // the same instance.
                foreach (var addinFile in RequiredFiles.Where(f => fileType.Equals(f.FileType)))
                {
                    var foundInAnyPath = false;
                    var fileIsOk = false;
                    var settingPath = "";

                    // Directories are tried in order, and the first copy with a matching hash ends
                    // the search. With paths A;B, a bad copy in A and a good one in B, the file
                    // passes with B; only when every existing copy mismatches does it fail as
                    // differing.
                    foreach (var path in fileType.Paths)
                    {
                        var fullPath = Path.Combine(path, addinFile.Name);

                        if (File.Exists(fullPath))
                        {
                            foundInAnyPath = true;

                            settingPath = path;

                            // A null expected hash makes existence enough. The comparison is
                            // case-sensitive, so expected hashes must be lowercase hex like
                            // GetSha256Hash output.
                            fileIsOk = addinFile.Sha256Hash == null || addinFile.Sha256Hash == GetSha256Hash(fullPath);

                            if (fileIsOk)
                            {
                                break;
                            }
                        }
                    }

                    if (!foundInAnyPath)
                    {
                        log.AddLine($"Fail: {addinFile.Name} not found at the {addinFile.FileType.Caption} location.");
                        anyFileNotFound = true;
                    }
                    else if (!fileIsOk)
                    {
                        log.AddLine($"Fail: {addinFile.Name} differs from the expected state.");
                        anyFileNotFound = true;
                    }
                    else
                    {
                        log.AddLine($"Pass: {addinFile.Name} found in {settingPath}.");
                    }

                }

                log.AddEmptyLine();

                if (anyFileNotFound)
                {
                    log.AddBlock(new[] { $"One or more required {fileType.Caption} files seem to be missing or incorrect.",
                        $"--> It is recommended to re-extract them from the zip-file to the appropriate path or correct the {fileType.EnvVarName} environment variable:" });

                    log.AddBlock(fileType.Paths.Select(p => "* " + p));
                }
            }

            return log;
        }
        
        private static string GetSha256Hash(string fullPath)
        {
            using (SHA256 sha256 = SHA256.Create())
            {
                using (var stream = File.OpenRead(fullPath))
                {
                    // Yields 64 lowercase hex characters without separators.
                    return BitConverter.ToString(sha256.ComputeHash(stream)).Replace("-", "").ToLower();
                }
            }
        }


    }

    public class AddinFileType
    {
        private ICollection<string> _paths;
        public AddinFileType(string caption, string envVarName = null, Func<ICollection<string>> getPaths = null)
        {
            Caption = caption;
            // Without an explicit variable name the caption is used, e.g. "PMLUI".
            EnvVarName = envVarName ?? caption;
            GetPaths = getPaths ?? (() =>
            {
                // Splits the variable on ';', drops blank entries and makes each entry absolute,
                // resolving relative ones against the current directory; an unset variable gives
                // an empty list.
                var environment = Environment.GetEnvironmentVariable(EnvVarName)?
                    .Split(';').Select(p => p?.Trim())
                    .Where(p => !String.IsNullOrWhiteSpace(p))
                    .Select(p => Path.GetFullPath(p)).ToList();

                return environment ?? (ICollection<string>) new List<string>();
            });
        }

        public string Caption { get; }
        public string EnvVarName { get; }
        private Func<ICollection<string>> GetPaths { get; }

        public ICollection<string> Paths
        {
            get
            {
                // Computed on first access and cached, so later changes to the environment
                // variable are not seen.
                if (_paths == null)
                {
                    _paths = GetPaths.Invoke();
                }

                return _paths;
            }
        }
    }
    public class RequiredFile
    {
        public RequiredFile(AddinFileType fileType, string name, string sha256Hash = null)
        {
            FileType = fileType;
            Name = name;
            Sha256Hash = sha256Hash;
        }

        public AddinFileType FileType { get; }
        public string Name { get; }
        public string Sha256Hash { get; }
    }
}
