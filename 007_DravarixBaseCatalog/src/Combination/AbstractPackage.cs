/*
 * Models a row of bricks as a package that is also a requirement. Constructors only fix the brick
 * array. Finish then derives the identifier, family, demanded and recommended requirements,
 * information states and validity from the bricks. Caption caches its text on first read, so it
 * should be read only after Finish.
 */
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Steelwork;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Dravarix.Base.Catalog.Combination
{
    public class AbstractPackage : IPackage
    {
        /// <summary>
        /// Caches the Caption text. It is filled once and never rebuilt, even if Finish runs later.
        /// </summary>
        private string _information;

        public StateSet InformationStates { get; } = new StateSet();
        protected HashSet<IRequirement> Requirements { get; } = new HashSet<IRequirement>();
        protected HashSet<IRequirement> SoftRequirements { get; } = new HashSet<IRequirement>();

        /// <summary>
        /// Passing null gives an empty brick array rather than an array holding null.
        /// </summary>
        protected AbstractPackage(IBrick centralBrick = null)
        {
            Bricks = centralBrick == null ? new IBrick[0] : new IBrick[] { centralBrick };
        }

        protected AbstractPackage(IEnumerable<IBrick> bricks)
        {
            Bricks = bricks.ToArray();
        }

        /// <summary>
        /// Prepends predecessor in front of the other package's bricks; for example, [B, C] becomes
        /// [A, B, C].
        /// </summary>
        protected AbstractPackage(IBrick predecessor, IPackage packageWithoutStartBrick)
        {
            Bricks = new[] { predecessor }.Concat(packageWithoutStartBrick.Bricks).ToArray();
        }

        protected AbstractPackage(IPackage packageWithoutEndBrick, IBrick successor)
        {
            Bricks = packageWithoutEndBrick.Bricks.Concat(new[] { successor }).ToArray();
        }

        /// <summary>
        /// Copying requires a StartBrick first and an EndBrick last, otherwise
        /// InvalidOperationException is thrown.
        /// </summary>
        protected AbstractPackage(IPackage finishedPackage)
        {
            if (!finishedPackage.HasStart() || !finishedPackage.HasEnd())
            {
                throw new InvalidOperationException(
                    $"Brick Row {finishedPackage} needs to have start and end to be used for copy");
            }

            Bricks = finishedPackage.Bricks.ToArray();
        }


        public RowIdentifier Id { get; protected set; }
        public RowFamily Family { get; protected set; }
        public IBrick[] Bricks { get; }
        public Func<Bitmap> GetPic { get; set; }
        public bool IsValid { get; protected set; }

        public virtual string Caption
        {
            get
            {
                if (_information == null)
                {
                    // Joins the requirement texts with commas; an empty set gives an empty string,
                    // and then the recommends part is left out.
                    var requirements = string.Join(", ", Requirements.Select(r => r.ToString()).ToArray());
                    var softRequirements = string.Join(", ", SoftRequirements.Select(r => r.ToString()).ToArray());

                    _information =
                        $"{Family} ## {Id.Keys} ## {Id} is {(IsValid ? "valid" : "invalid")} and requires {requirements}{(string.IsNullOrEmpty(softRequirements) ? "" : " and recommends " + softRequirements)}";
                }

                return _information;
            }
        }

        /// <summary>
        /// Returns the package itself, so a whole package can be demanded as one requirement by
        /// other requirables.
        /// </summary>
        public IRequirement Require => this;

        ICollection<IRequirement> IMultiRequirement.Requirements => Requirements;
        IEnumerable<IRequirement> IPackage.SoftRequirements => SoftRequirements;

        public void Demand(IRequirable requirable) => Requirements.Add(requirable.Require);

        public void Recommend(IRequirable requirable) => SoftRequirements.Add(requirable.Require);

        /// <summary>
        /// With no demanded requirements, All returns true, so an empty package is fulfilled by any
        /// state set.
        /// </summary>
        public bool IsFulfilledBy(StateSet states) => Requirements.All(r => r.IsFulfilledBy(states));

        /// <summary>
        /// For an empty brick array FirstOrDefault yields null, which is not a StartBrick, so the
        /// result is false.
        /// </summary>
        public virtual bool HasStart() => Bricks.FirstOrDefault() is StartBrick;

        public virtual bool HasEnd() => Bricks.LastOrDefault() is EndBrick;


        protected virtual void CollectRequirements()
        {
            foreach (var brick in Bricks)
            {
                this.Demand(brick.Requirements);
            }
        }

        public virtual void Finish()
        {
            Id = new RowIdentifier(Bricks.OfType<IIdentifiable>().Select(b => b.IdentifierOrNull));
            Family = Id.RowFamily;

            CollectRequirements();

            // Validity is checked against the union of states provided by all bricks, plus
            // ProxyProperties.All.
            var allStates = new StateSet(Bricks.Select(b => b.ProvidedStates));
            allStates.Add(ProxyProperties.All);

            // Each brick's successor requirements must be met somewhere in the row for the package
            // to count as valid.
            var allSoftRequirements = new RequirementSet(Bricks.Select(b => b.SuccessorRequirements));
            IsValid = allSoftRequirements.AreFulfilledBy(allStates);

            InformationStates.Add(Bricks.Select(b => b.InformationStates).ToArray());

            // The HashSet merges recommendations that appear in more than one brick.
            foreach (var brick in Bricks)
            {
                SoftRequirements.UnionWith(brick.SoftRequirements.Requirements);
            }
        }

        public override string ToString() => Caption;
    }
}
