/*
 * Base types for validation checks: a caller sets Candidate, calls Run and then reads Result,
 * while subclasses implement RunCheck and Caption. The specialised bases fix the candidate type
 * and map it to the addin element that the result is reported against.
 */
using System;
using System.Collections.Generic;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.PipeSupport;
using Dravarix.Base.Catalog.Girder;
using Dravarix.Base.Catalog.Synchronizing;
using Dravarix.Base.Tools.WindowsForms.ProgressControls;
using JetBrains.Annotations;

namespace Dravarix.Base.Tools.Validation
{
    public abstract class Check<T> : ICheck, IStep where T : class
    {
        public abstract IAddinElement Element { get; }

        public T Candidate { get; set; }

        public IResult Result { get; protected set; }

        public abstract string Caption { get; }

        public int Weight { get; } = 1;

        public abstract IResult RunCheck();
        
        /// <summary>
        /// Any exception from RunCheck becomes a Fail result that carries the exception message, so
        /// one broken check does not abort a whole validation run.
        /// </summary>
        public void Run()
        {
            try
            {
                Result = RunCheck();
            }
            catch (Exception exception)
            {
                // merely a fallback
                Result = new Result(this, Outcome.Fail,
                    $"Check execution failed. Please try to correct other failed checks first. Exception message is: \n{exception.Message}");
            }
        }
    }

    public abstract class SupportCheck : Check<IPipeSupport>
    {
        /// <summary>
        /// Null-conditional access yields a null element when no candidate has been set.
        /// </summary>
        public override IAddinElement Element => Candidate?.Data.PipePoint.Element;
    }

    public abstract class ConnectionCheck : Check<IConnectionPoint>
    {   public override IAddinElement Element => Candidate?.Data.Connector;
        
    } 
      
    public abstract class GirderCheck : Check<IGirder>
    {   public override IAddinElement Element => Candidate.Section;
        
    }

    public abstract class GirderBasedMultiCheck : Check<IGirder>
    {   
        public override IAddinElement Element => Candidate.Section;
        
        /// <summary>
        /// Each instance gets its own list; the property cannot be reassigned, but its contents can
        /// change.
        /// </summary>
        public List<ISynchronizable> Synchronizables { get; } = new List<ISynchronizable>();
    }
    
    /// <summary>
    /// The candidate is itself the element, so Element simply returns it.
    /// </summary>
    public abstract class ElementCheck<T> : Check<T>
        where T : class, IAddinElement
    {   public override IAddinElement Element => Candidate;
        
    } 
    


}
