/*
 * Captures the OS user name and date from the current session of the current element's database.
 * Both are read once, on first use of the class, and never change afterwards.
 */
using Aveva.Core.Database;
using Aveva.Core.PMLNet;
using Dravarix.Base.Addin.Elements;
using Dravarix.Core.Elements;
using System;

namespace Dravarix.Core.PmlNet
{
    public static class PmlSession
    {
        private static DbSession CurrentSession =>
            MDB.CurrentMDB.GetDB((Current.Element as Element).DbElement.DbNo()).CurrentSession;

        public static string OsUserName { get; } = CurrentSession.User;
        public static DateTime DateTime { get; } = CurrentSession.Date;
    }
}
