using Dravarix.Base.Catalog.Builder;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Base.Catalog.ConnectionPoint;

/// <summary>
/// Provides utility methods for implementations of <see cref="IBuildableSteelBrick"/>.
/// </summary>
public static class BuilderUtilities
{
    /// <summary>
    /// Provides an adjusted build method that sets the blueprints of the
    /// <see cref="IBaseData"/> from the given function as the additional blueprints.
    /// </summary>
    /// <paramref name="brick">The <see cref="IBuildableSteelBrick"/> instance to adjust.</paramref>
    /// <paramref name="dataFunc">The function to get the <see cref="IBaseData"/>.</paramref>
    public static void AdjustBuild(
        this IBuildableSteelBrick brick,
        Func<ISteelBrickBuildContext, IEnumerable<IBaseData>> dataFunc)
    {
        Func<ISteelBrickBuildContext, IAddinFittingData> oldBuild = brick.Build;
        brick.Build = context =>
        {
            var data = oldBuild(context);
            data.AdditionalBlueprints = dataFunc(context).Select(d => d.Blueprint);
            return data;
        };
    }

    /// <summary>
    /// Provides an adjusted build method that sets the blueprints of the
    /// additional data as the additional blueprints.
    /// </summary>
    /// <paramref name="brick">The <see cref="IBuildableSteelBrick"/> instance to adjust.</paramref>
    /// <paramref name="addItems">The additional data to add.</paramref>
    public static void AdjustBuild(
        this IBuildableSteelBrick brick,
        IEnumerable<IBaseData> addItems)
    {
        Func<ISteelBrickBuildContext, IAddinFittingData> oldBuild = brick.Build;
        brick.Build = context =>
        {
            var data = oldBuild(context);
            data.AdditionalBlueprints = addItems.Select(d => d.Blueprint);
            return data;
        };
    }

    /// <summary>
    /// Repeats this element the specified number of times and returns
    /// an enumerable of the repeated elements. If this element is null
    /// or the count is less than one the function will return an empty enumerable.
    /// </summary>
    /// <paramref name="addItem">The item to repeat..</paramref>
    /// <paramref name="count">The number of iterations to repeat this element.</paramref>
    /// <returns>An enumerable of elements that has the specified number of iterations.</returns>
    public static IEnumerable<IBaseData> Times(this IBaseData addItem, int count)
    {
        if (addItem == null || count < 1)
        {
            return [];
        }

        return Enumerable.Repeat(addItem, count);
    }
}
