/*
 * A combination brick that wraps catalog base data. It takes its caption from that data and hands
 * out the data's picture provider.
 */
using System;
using System.Drawing;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;

namespace Dravarix.Base.Catalog.Pipework
{
	public class PipeSupportBrick : Combination.Brick
	{
		public PipeSupportBrick(IBaseData data) : base(data.Caption)
		{
			Data = data;
		}

		public IBaseData Data { get; }
		/// <summary>
		/// Only this class or subclasses can set this, and the constructor leaves it null.
		/// </summary>
		public IIdentifier? IdentifierOrNull { get; protected set; }

		public Func<Bitmap?>? GetPic => Data?.GetPic;
	}
}
