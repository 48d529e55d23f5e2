/*
 * Builds steel package rows through a shared static factory whose two delegates either start a row
 * from one brick or extend an unfinished row with a new brick. Both delegates call the protected
 * constructors, which pass straight to the base chain. Two static checks classify any chain: one
 * by its runtime type, the other by whether it holds the default unconnected end.
 */
namespace Dravarix.Core.Arrangement.Steelwork
{
    using Dravarix.Core.Arrangement.Combinatorics;
    using System.Linq;

    /// <summary>
    /// Class to represent an arrangement of Steel bricks according to Broad categories
    /// </summary>
    public class SteelPackage : AbstractBrickChain
    {
        /// <summary>
        /// Gets or sets a factory instance for creating chains of this type
        /// </summary>
        public static IBrickRowFactory<SteelPackage> Factory = new BrickRowFactory<SteelPackage>(
            b => new SteelPackage(b),
            (br, b) => new SteelPackage(br, b)
        );

        /// <summary>
        /// Checks whether or not a brick chain contains bricks of special designations for errors
        /// </summary>
        /// <param name="chain">chain to check</param>
        /// <returns>true if the chain is a special chain of designation, false otherwise</returns>
        public static bool IsSpecialRow(IBrickChain chain)
        {
            // Decided by runtime type alone; the bricks in the chain are not inspected.
            return chain is UnidentifiedSteelPackage || chain is UnavailableSteelPackage;
        }

        /// <summary>
        /// True when the shared default unconnected end appears anywhere in the chain; a null chain
        /// throws.
        /// </summary>
        public static bool IsEmptyRow(IBrickChain chain)
        {
            // Contains uses the bricks' equality, so another brick counts only if it compares
            // equal to this shared instance.
            return chain.Bricks.Contains(EmptyUnconnectedBrick.DefaultUnconnectedEnd);
        }

        /// <summary>
        /// Internal constructor for repurposing the existing chain class.
        /// </summary>
        protected SteelPackage(IBrickChain unfinishedBrickChain, IBrick newBrick) : base(unfinishedBrickChain, newBrick)
        {
        }

        /// <summary>
        /// Internal starting constructor for repurposing the existing chain class.
        /// </summary>
        protected SteelPackage(IBrick startBrick) : base(startBrick)
        {
        }
    }
}
