// Stand-in for the Windows Media Player COM library (Interop.WMPLib), which does not exist
// outside Windows. It keeps the members the program calls, WindowsMediaPlayer.URL and
// controls.play()/stop(), and hands the playing on to System.Media.SoundPlayer.
using System.Media;

namespace WMPLib
{
    public class WindowsMediaPlayer
    {
        private readonly IWMPControls m_controls;

        public WindowsMediaPlayer()
        {
            m_controls = new IWMPControls(this);
        }

        public string URL { get; set; }

        public IWMPControls controls
        {
            get { return m_controls; }
        }
    }

    public class IWMPControls
    {
        private readonly WindowsMediaPlayer m_player;
        private SoundPlayer m_sound;

        internal IWMPControls(WindowsMediaPlayer player)
        {
            m_player = player;
        }

        public void play()
        {
            stop();
            m_sound = new SoundPlayer(m_player.URL);
            m_sound.Play();
        }

        public void stop()
        {
            if (m_sound != null)
            {
                m_sound.Stop();
                m_sound.Dispose();
                m_sound = null;
            }
        }
    }
}
