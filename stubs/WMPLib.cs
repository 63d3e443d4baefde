// Stand-in for Windows Media Player (WMPLib), which is not on this machine: only the members
// alarmform calls. It keeps the player's state (URL, loop mode, play status) and plays no sound.
namespace WMPLib
{
    public interface WindowsMediaPlayer
    {
        string URL { get; set; }
        IWMPSettings settings { get; }
        IWMPControls controls { get; }
        string status { get; }
        void close();
    }

    public interface IWMPSettings
    {
        void setMode(string mode, bool value);
    }

    public interface IWMPControls
    {
        void play();
    }

    public class WindowsMediaPlayerClass : WindowsMediaPlayer, IWMPSettings, IWMPControls
    {
        private string url = "";
        private string state = "Ready";
        private bool loop;

        public string URL
        {
            get { return url; }
            set { url = value; state = "Ready"; }
        }
        public IWMPSettings settings { get { return this; } }
        public IWMPControls controls { get { return this; } }
        public string status { get { return state; } }

        public void setMode(string mode, bool value)
        {
            if (mode == "loop") loop = value;
        }

        public void play()
        {
            if (!System.IO.File.Exists(url)) throw new System.IO.FileNotFoundException("Cannot open " + url + "! ");
            state = loop ? "Playing (loop)" : "Playing";
        }

        public void close()
        {
            state = "Closed";
        }
    }
}
