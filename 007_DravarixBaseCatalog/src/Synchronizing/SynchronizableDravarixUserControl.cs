/*
 * A WinForms user control base that shares one Synchronizer through its tree of synchronizable
 * child controls. It wraps edits so that related elements are updated, or a reload is requested,
 * afterwards.
 */
using Dravarix.Base.Addin;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Addin.WindowsForms;
using System;
using System.Collections.Generic;
using System.Linq;


namespace Dravarix.Base.Catalog.Synchronizing
{
	public class SynchronizableDravarixUserControl : DravarixUserControl
	{
		protected Synchronizer Synchronizer { get; set; }

		public virtual void InitializeSynchronizer(Synchronizer synchronizer)
		{
			Synchronizer = synchronizer;
			// Controls holds direct children only, so a synchronizable control nested inside a
			// plain container is not reached.
			foreach (var synchroControl in Controls.OfType<SynchronizableDravarixUserControl>())
				synchroControl.InitializeSynchronizer(synchronizer);
		}

		protected void UpdateRelatedOf(IEnumerable<ISynchronizable> synchronizables)
			=> Synchronizer.UpdateRelatedOf(synchronizables.ToList());

		protected void UpdateRelatedOf(params ISynchronizable[] synchronizables)
			   => Synchronizer.UpdateRelatedOf(synchronizables);

		protected void ExecuteAndSyncAndRefresh(ISynchronizable synchronizable, Action body)
		{
			base.ExecuteAndRefresh(() =>
			   {
				   body();
				   UpdateRelatedOf(synchronizable);
			   });
		}

		protected void ExecuteAndSyncAndReload(Action body = null)
		{
			// Does nothing while the control is blocked. Body may be null, which requests only a
			// reload.
			if (Blocked) return;

			ExceptionHandling.WarnAndIgnoreExceptionWithUndo(() =>
			{
				body?.Invoke();

				Synchronizer.RequestReload();
			});
		}
	}
}
