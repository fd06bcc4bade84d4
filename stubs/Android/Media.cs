// Stand-in for Android.Media.MediaRecorder: records from the phone's microphone into a file.
// This phone has no microphone, so what it records is silence: an AMR-NB file (the format and
// encoder asked for) of one empty frame for each 20 ms between Start and Stop.
using System;
using System.IO;

namespace Android.Media
{
    public class MediaRecorder
    {
        private string _path;
        private DateTime? _started;

        public void SetAudioSource(AudioSource source) { }
        public void SetOutputFormat(OutputFormat format) { }
        public void SetAudioEncoder(AudioEncoder encoder) { }
        public void SetOutputFile(string path) => _path = path;

        public void Prepare()
        {
            if (_path == null)
                throw new InvalidOperationException("No output file set.");
        }

        public void Start() => _started = DateTime.UtcNow;

        public void Stop()
        {
            if (_started == null)
                throw new InvalidOperationException("Stop called in an invalid state.");
            var frames = (int)((DateTime.UtcNow - _started.Value).TotalMilliseconds / 20);
            using (var file = File.Create(_path))
            {
                var header = System.Text.Encoding.ASCII.GetBytes("#!AMR\n");
                file.Write(header, 0, header.Length);
                for (var i = 0; i < frames; i++)
                    file.WriteByte(0x7C);
            }
            _started = null;
        }

        public void Release() => _started = null;
    }

    public enum AudioSource { Default = 0, Mic = 1 }

    public enum OutputFormat { Default = 0, ThreeGpp = 1, Mpeg4 = 2, AmrNb = 3 }

    public enum AudioEncoder { Default = 0, AmrNb = 1 }
}
