/*
 * Exposes the main 3D view as an IMainView singleton, creating a VolumeView on first use and
 * binding it to the main view gadget name; refresh and rotation calls pass straight to it.
 */
using Dravarix.Base.Addin;
using Dravarix.Base.Geometry;

namespace Dravarix.Core.Interop.Design
{
	public class AvevaMainView : IMainView
	{
		public static IMainView Instance { get; } = new AvevaMainView();

		private VolumeView VolumeView
		{
			get
			{
				if (_volumeView == null)
				{
					_volumeView = new VolumeView();
					_volumeView.SetGadget(Design.VolumeView.GetMainViewName());
				}
				return _volumeView;
			}
		}

		private VolumeView _volumeView;

		public void Refresh()
		{
			VolumeView?.Refresh();
		}

		public void SetRotationThrough(IPosition position)
		{
			VolumeView?.SetRotationThrough(position);
		}
	}
}
