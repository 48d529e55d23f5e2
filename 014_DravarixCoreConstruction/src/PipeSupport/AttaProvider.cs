/*
 * Hands out the attas of a pipe point one at a time, counting how many have been used. When the
 * existing list runs out, it creates extra pipe attas; afterwards the unused tail can be deleted.
 * The constructor starts the counter at the current list size, so ResetCounter must be called
 * before GetNext to reuse the existing attas from the start.
 */
using Dravarix.Base.Catalog;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.PipeSupport;
using Dravarix.Base.Utils.App;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Hierarchy;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Core.Construction.PipeSupport
{
    public class AttaProvider
    {
        public AttaProvider(IPipePoint pipePoint)
        {
            PipePoint = pipePoint;
            CurrentCount = Attas.Count;
        }

        public IPipePoint PipePoint { get; }

        private int CurrentCount { get; set; }

        public IAddinAttaElement MasterAtta => PipePoint.Element;

        public IList<IAddinAttaElement> Attas => PipePoint.AllAttas;

        public void ResetCounter()
        {
            CurrentCount = 0;
        }

        /// <summary>
        /// The counter is one-based: after the increment, CurrentCount - 1 indexes the atta
        /// returned. For example, with 2 attas and a counter of 2, the next call raises it to 3,
        /// appends a new atta and returns index 2.
        /// </summary>
        public IAddinAttaElement GetNext()
        {
            CurrentCount++;
            if (CurrentCount > Attas.Count)
            {
                // A master that is not a pipe atta cannot get an extra atta, so the counter is
                // clamped and the last existing atta is returned again.
                if (!(MasterAtta is IPipeAttaLike masterAtta))
                {
                    DravarixLog.Error("Expected additional atta for non-pipe-atta");
                    CurrentCount = Attas.Count;
                    return Attas[CurrentCount - 1];
                }
                Attas.Add(
                    (IAddinAttaElement)SupportFinder.CreatePipeAttaLike(
                        masterAtta.GetContainingTubingOrNull(),
                        masterAtta.Position,
                        CatalogConfiguration.GetSupportOrNull(masterAtta, true)));
            }

            // Every atta handed out, old or new, is linked back to the master atta.
            Attas[CurrentCount - 1].MasterAtta = MasterAtta;
            return Attas[CurrentCount - 1];
        }

        public void DeleteCurrentlyUnused()
        {
            // At least one atta is kept even when the counter is zero.
            while (Attas.Count > Math.Max(CurrentCount, 1))
            {
                var atta = Attas.Last() as IAttaLike;
                Attas.Remove((IAddinAttaElement)atta);
                atta.Delete();
            }
        }

        /// <summary>
        /// Unlike DeleteCurrentlyUnused, this also removes the first atta and resets the counter.
        /// </summary>
        public void DeleteAll()
        {
            ResetCounter();
            while (Attas.Count > 0)
            {
                var atta = Attas.Last() as IAttaLike;
                Attas.Remove((IAddinAttaElement)atta);
                atta.Delete();
            }
        }
    }
}
