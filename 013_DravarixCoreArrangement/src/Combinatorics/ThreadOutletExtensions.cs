/*
 * Maps each thread outlet value to a numeric size, so callers can compare outlets whether they are
 * inner, outer or open.
 */
using System;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Utils;
using Dravarix.Core.Arrangement.Steelwork;

namespace Dravarix.Core.Arrangement.Combinatorics
{
    public static class ThreadOutletExtensions
    {
        public static double GetSize(this ThreadOutlet outlet)
        {
            // Inner, outer and open variants of one designation fall through to the same size:
            // OpenM16 and InnerM16 both give 16. M designations return their own number.
            switch (outlet)
            {
                case ThreadOutlet.InnerM6:
				case ThreadOutlet.OuterM6:
					return 6;
				case ThreadOutlet.InnerM8:
				case ThreadOutlet.OuterM8:
					return 8;
				case ThreadOutlet.InnerM10:
				case ThreadOutlet.OuterM10:
					return 10;
                case ThreadOutlet.InnerM12:
				case ThreadOutlet.OuterM12:
				case ThreadOutlet.OpenM12:
					return 12;
				case ThreadOutlet.InnerM16:
				case ThreadOutlet.OuterM16:
				case ThreadOutlet.OpenM16:
					return 16;
				case ThreadOutlet.InnerM20:
				case ThreadOutlet.OuterM20:
					return 20;
				case ThreadOutlet.InnerM24:
				case ThreadOutlet.OuterM24:
					return 24;
                // Z designations return sizes that differ from their names: Z12 gives 21, Z34
                // gives 26 and Z44 gives 33.
                case ThreadOutlet.InnerZ12:
				case ThreadOutlet.OuterZ12:
					return 21;
				case ThreadOutlet.InnerZ34:
				case ThreadOutlet.OuterZ34:
					return 26;
				case ThreadOutlet.InnerZ44:
				case ThreadOutlet.OuterZ44:
					return 33;
                // An outlet value with no case, such as an undefined integer cast to the enum,
                // throws instead of returning a default size.
                default:
                    throw new ArgumentOutOfRangeException("outlet", outlet, null);
            }
        }
    }
}
