using System;
using Aveva.Core.Database;
using Dravarix.Core.PmlNet;

namespace Dravarix.Core.Events
{
    /// <summary>
    /// Undo-able database events.
    /// </summary>
    public static class DatabaseEvents
    {
        private static class UserChangesImpl
        {
            // The event handler that is registered with the framework
            private static DbEvents.UserChangesEventHandler CombinedUserChangesEventHandler;

            private static EventHandler<DbUserChangesEventArgs> UserChangesField;

            private static void AnyUserChanges(DbUserChanges changes)
            {
                UserChangesField?.Invoke(null, new DbUserChangesEventArgs(changes));
            }

            public static event EventHandler<DbUserChangesEventArgs> UserChanges
            {
                add
                {
                    UserChangesField += value;
                    if (UserChangesField != null && CombinedUserChangesEventHandler == null)
                    {
                        CombinedUserChangesEventHandler = AnyUserChanges;
                        DbEvents.AddHandleUserChanges(CombinedUserChangesEventHandler);
                    }
                }
                remove
                {
                    UserChangesField -= value;
                    if (UserChangesField == null && CombinedUserChangesEventHandler != null)
                    {
                        DbEvents.RemoveHandleUserChanges(CombinedUserChangesEventHandler);
                        CombinedUserChangesEventHandler = null;
                    }
                }
            }
        }

        /// <summary>
        /// Occurs after all changes (made by a user) are finished.
        /// </summary>
        public static event EventHandler<DbUserChangesEventArgs> UserChanges
        {
            add => UserChangesImpl.UserChanges += value;
            remove => UserChangesImpl.UserChanges -= value;
        }

        private static class LocalChangedImpl
        {
            // The event handler that is registered with the framework
            private static DbEvents.ChangeEventHandler CombinedLocalChangedEventHandler;

            private static EventHandler<DbRawChangesEventArgs> LocalChangedField;

            private static void AnyLocalChanged(DbRawChanges changes, DbEvents.operation op)
            {
                LocalChangedField?.Invoke(null, new DbRawChangesEventArgs(changes, op));
            }

            public static event EventHandler<DbRawChangesEventArgs> LocalChanged
            {
                add
                {
                    LocalChangedField += value;
                    if (LocalChangedField != null && CombinedLocalChangedEventHandler == null)
                    {
                        CombinedLocalChangedEventHandler = AnyLocalChanged;
                        DbEvents.AddLocalChangedEventHandler(CombinedLocalChangedEventHandler);
                    }
                }
                remove
                {
                    LocalChangedField -= value;
                    if (LocalChangedField == null && CombinedLocalChangedEventHandler != null)
                    {
                        DbEvents.RemoveLocalChangedEventHandler(CombinedLocalChangedEventHandler);
                        CombinedLocalChangedEventHandler = null;
                    }
                }
            }
        }

        /// <summary>
        /// Occurs after every change no matter if it is a user change or not. Each change (made in
        /// another database in the same session) will raise this event individually (potentially
        /// huge amount of calls).
        /// </summary>
        public static event EventHandler<DbRawChangesEventArgs> LocalChanged
        {
            add => LocalChangedImpl.LocalChanged += value;
            remove => LocalChangedImpl.LocalChanged -= value;
        }

        private static class LocalChangingImpl
        {
            // The event handler that is registered with the framework
            private static DbEvents.ChangeEventHandler CombinedLocalChangingEventHandler;

            private static EventHandler<DbRawChangesEventArgs> LocalChangingField;

            private static void AnyLocalChanging(DbRawChanges changes, DbEvents.operation op)
            {
                LocalChangingField?.Invoke(null, new DbRawChangesEventArgs(changes, op));
            }

            public static event EventHandler<DbRawChangesEventArgs> LocalChanging
            {
                add
                {
                    LocalChangingField += value;
                    if (LocalChangingField != null && CombinedLocalChangingEventHandler == null)
                    {
                        CombinedLocalChangingEventHandler = AnyLocalChanging;
                        DbEvents.AddLocalChangingEventHandler(CombinedLocalChangingEventHandler);
                    }
                }
                remove
                {
                    LocalChangingField -= value;
                    if (LocalChangingField == null && CombinedLocalChangingEventHandler != null)
                    {
                        DbEvents.RemoveLocalChangingEventHandler(CombinedLocalChangingEventHandler);
                        CombinedLocalChangingEventHandler = null;
                    }
                }
            }
        }

        /// <summary>
        /// Occurs before every change no matter if it is a user change or not. Each change (made in
        /// another database in the same session) will raise this event individually (potentially
        /// huge amount of calls).
        /// </summary>
        public static event EventHandler<DbRawChangesEventArgs> LocalChanging
        {
            add => LocalChangingImpl.LocalChanging += value;
            remove => LocalChangingImpl.LocalChanging -= value;
        }
    }
}
