using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Dravarix.Base.Utils;

namespace Dravarix.Base.Catalog.Pipework.PipeSize
{
	internal class PipeClass : IPipeClass
	{
		private const double EQUALITY_PRECISION = 0.01;

		private readonly List<IPipeSize> _pipeSizes = new List<IPipeSize>();

		public PipeClass(string caption)
		{
			Caption = caption;
		}

		private string Caption { get; }

		public void Add(int bore, double diameter)
		{
			_pipeSizes.Add(PipeSize.Create(bore, diameter));
		}

		private bool DoesPipeSizeMatchDiameters(IPipeSize ps, double minDiameter, double maxDiameter)
		{
			var isLeftFulfilled = ps.Diameter.IsGreaterOrEqualThen(minDiameter, EQUALITY_PRECISION);
			var isRightFulfilled = ps.Diameter.IsLessOrEqualThen(maxDiameter, EQUALITY_PRECISION);
			return isLeftFulfilled && isRightFulfilled;
		}

		public IPipeSize? GetFirstMatchOrNull(double minDiameter, double maxDiameter) => _pipeSizes.FirstOrDefault(ps => DoesPipeSizeMatchDiameters(ps, minDiameter, maxDiameter));

		public bool TryGetFirstMatch(double minDiameter, double maxDiameter, [NotNullWhen(true)] out IPipeSize? pipeSize)
		{
			pipeSize = GetFirstMatchOrNull(minDiameter, maxDiameter);
			return pipeSize != null;
		}
	}

	public static class PipeClasses
	{
		public static IPipeClass ThreadedPipe { get; }

		public static IPipeClass SteelPipe { get; }

		// if adding Steel Pipes DIN EN 10220 or DIN EN 10255, check for duplicates

		public static IPipeClass StainlessSteelPipe { get; }

		static PipeClasses()
		{
			// from https://www.plastikrohre.com/wp-content/uploads/2014/11/Rohrdurchmesser-Gewinderohr-01.04-450.jpg

			// Pipe size | Outer diameter | Thread diameter
			// ---------------------------------------------
			// 10 DN 6           10.2            8.9
			// 15 DN 8           13.5           12.3
			// 20 DN 10          17.2           16.0
			// 25 DN 15          21.3           20.1
			// 32 DN 20          26.9           25.4
			// 40 DN 25          33.7           32.0
			// 50 DN 32          42.4           40.6
			// 65 DN 40          48.3           46.4
			// 80 DN 50          60.3           58.8
			// 100 DN 65         76.1           75.2
			// 125 DN 80         88.9           87.9
			// 150 DN 100       114.3          113.9
			// 200 DN 125       139.7          138.4
			// 250 DN 150       165.1          163.9

			// Pipe size | Outer diameter
			// ---------------------------------------------
			// 10 DN 6           10.2
			// 15 DN 8           13.5
			// 20 DN 10          17.2
			// 25 DN 15          21.3
			// 32 DN 20          26.9
			// 40 DN 25          33.7
			// 50 DN 32          42.4
			// 65 DN 40          48.3
			// 80 DN 50          60.3
			// 100 DN 65         76.1
			// 125 DN 80         88.9
			// 150 DN 100       114.3
			// 200 DN 125       139.7
			// 250 DN 150       165.1

			var threadedPipe = new PipeClass("Threaded Pipe DIN EN 10255, mid");
			threadedPipe.Add(6, 10.2);
			threadedPipe.Add(8, 13.5);
			threadedPipe.Add(10, 17.2);
			threadedPipe.Add(15, 21.3);
			threadedPipe.Add(20, 26.9);
			threadedPipe.Add(25, 33.7);
			threadedPipe.Add(32, 42.4);
			threadedPipe.Add(40, 48.3);
			threadedPipe.Add(50, 60.3);
			threadedPipe.Add(65, 76.1);
			threadedPipe.Add(80, 88.9);
			threadedPipe.Add(100, 114.3);
			threadedPipe.Add(125, 139.7);
			threadedPipe.Add(150, 165.1);
			ThreadedPipe = threadedPipe;

			// from https://www.plastikrohre.com/wp-content/uploads/2014/11/Rohrdurchmesser-Stahlrohr-01.06-450.jpg

			// Pipe size | Outer diameter | Wall
			// -------------------------------------
			// DN   6           10.2
			// DN   8           13.5
			// DN 10            16
			// DN 15            20
			// DN 20            25
			// DN 25            30
			// DN 32            35
			// DN 40            44.5
			// DN 50            51
			// DN 65            63.5
			// DN 80            82.5
			// DN 100          108
			// DN 125          133
			// DN 150          159

			// from https://standardspipe.com/downloads/etude_ep_en10220/Steel%20Pipe%20EN%2010220%20row%201.pdf

			// Pipe size | Outer diameter
			// ---------------------------------
			// DN 6              10.2
			// DN 8              13.5
			// DN 10               16
			// DN 15               20
			// DN 20               25
			// DN 25               30
			// DN 32               35
			// DN 40             44.5
			// DN 50               51
			// DN 65             63.5
			// DN 80             82.5
			// DN 100           108.0
			// DN 125           133.0
			// DN 150           159.0
			// DN 200           193.7
			// DN 250           273.0
			// DN 300           323.9
			// DN 350           355.6
			// DN 400           406.4
			// DN 500           508.0
			// DN 600           610.0
			// (with some special interim values)

			var steelPipe = new PipeClass("Steel Pipe DIN EN 10220 welded, row 1");
			steelPipe.Add(6, 10.2);
			steelPipe.Add(8, 13.5);
			steelPipe.Add(10, 16);
			steelPipe.Add(15, 20);
			steelPipe.Add(20, 25);
			steelPipe.Add(25, 30);
			steelPipe.Add(32, 35);
			steelPipe.Add(40, 44.5);
			steelPipe.Add(50, 51);
			steelPipe.Add(65, 63.5);
			steelPipe.Add(80, 82.5);
			steelPipe.Add(100, 108);
			steelPipe.Add(125, 133);
			steelPipe.Add(150, 159);
			steelPipe.Add(200, 193.7);
			steelPipe.Add(250, 273);
			steelPipe.Add(300, 323.9);
			steelPipe.Add(350, 355.6);
			steelPipe.Add(400, 406.4);
			steelPipe.Add(500, 508);
			steelPipe.Add(600, 610);
			SteelPipe = steelPipe;

			// from https://standardspipe.com/downloads/etude_ep_en10296/Stainless%20Steel%20EN%2010296%20row%201.pdf

			// Pipe size | Outer diameter
			// ------------------------------------------
			// DN   6             10.2
			// DN   8             13.5
			// DN 10              17.2
			// DN 15              21.3
			// DN 20              26.9
			// DN 25              33.7
			// DN 32              42.4
			// DN 40              48.3
			// DN 50              60.3
			// DN 65              76.1
			// DN 80              88.9
			// DN 100            114.3
			// DN 125            139.7
			// DN 150            168.3
			// DN 200            219.1
			// DN 250            273.0
			// DN 300            323.9
			// DN 350            355.6
			// DN 400            406.4
			// DN 450            457.0
			// DN 500            508.0
			// DN 600            610.0

			var stainlessSteelPipe = new PipeClass("Stainless Steel DIN EN 10296, row 1");
			stainlessSteelPipe.Add(6, 10.2);
			stainlessSteelPipe.Add(8, 13.5);
			stainlessSteelPipe.Add(10, 17.2);
			stainlessSteelPipe.Add(15, 21.3);
			stainlessSteelPipe.Add(20, 26.9);
			stainlessSteelPipe.Add(25, 33.7);
			stainlessSteelPipe.Add(32, 42.4);
			stainlessSteelPipe.Add(40, 48.3);
			stainlessSteelPipe.Add(50, 60.3);
			stainlessSteelPipe.Add(65, 76.1);
			stainlessSteelPipe.Add(80, 88.9);
			stainlessSteelPipe.Add(100, 114.3);
			stainlessSteelPipe.Add(125, 139.7);
			stainlessSteelPipe.Add(150, 168.3);
			stainlessSteelPipe.Add(200, 219.1);
			stainlessSteelPipe.Add(250, 273);
			stainlessSteelPipe.Add(300, 323.9);
			stainlessSteelPipe.Add(350, 355.6);
			stainlessSteelPipe.Add(400, 406.4);
			stainlessSteelPipe.Add(450, 457);
			stainlessSteelPipe.Add(500, 508);
			stainlessSteelPipe.Add(600, 610);
			StainlessSteelPipe = stainlessSteelPipe;
		}
	}
}
