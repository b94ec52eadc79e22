// Stand-in for WMPLib, the Windows Media Player COM library, which cannot be had off Windows.
// Only what BasicForm uses: a player that keeps its URL and volume; play() has no device to
// play on and does nothing.
namespace WMPLib {
	public interface WindowsMediaPlayer {
		string URL { get; set; }
		IWMPSettings settings { get; }
		IWMPControls controls { get; }
	}

	public interface IWMPSettings {
		int volume { get; set; }
	}

	public interface IWMPControls {
		void play();
	}

	public class WindowsMediaPlayerClass : WindowsMediaPlayer, IWMPSettings, IWMPControls {
		public string URL { get; set; }
		public int volume { get; set; }
		public IWMPSettings settings { get { return this; } }
		public IWMPControls controls { get { return this; } }
		public void play() { }
	}
}
