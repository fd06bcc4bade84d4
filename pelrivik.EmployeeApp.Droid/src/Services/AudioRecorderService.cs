using System;
using System.IO;
using Android.Media;
using FormsToolkit;
using pelrivik.XamUtils.Interfaces;
using pelrivik.XamUtils.Models;

namespace pelrivik.EmployeeApp.Droid.Services
{
    /// <summary>Records from the microphone into the app's folder, telling the app each change as an "AudioInfor" message.</summary>
    public class AudioRecorderService : IAudioRecorderService
    {
        private MediaRecorder _recorder;
        private string _path;

        public void StartRecording()
        {
            // The file name is fixed, so every recording overwrites the previous one.
            _path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "recording.amr");
            _recorder = new MediaRecorder();
            // Android requires this order: source, format, encoder, file, then Prepare and Start.
            // Any other order throws.
            _recorder.SetAudioSource(AudioSource.Mic);
            _recorder.SetOutputFormat(OutputFormat.AmrNb);
            _recorder.SetAudioEncoder(AudioEncoder.AmrNb);
            _recorder.SetOutputFile(_path);
            _recorder.Prepare();
            _recorder.Start();

            MessagingService.Current.SendMessage("AudioInfor", new AudioInfor { RecordingStatus = (int)RecordingStatus.RecordingStarted });
        }

        public void StopRecording()
        {
            // Calling Stop without a running recording does nothing. _path keeps the finished file
            // for the message below.
            if (_recorder == null)
                return;

            _recorder.Stop();
            _recorder.Release();
            _recorder = null;

            // The whole recording is read into memory and sent with the message.
            MessagingService.Current.SendMessage("AudioInfor", new AudioInfor
            {
                RecordingStatus = (int)RecordingStatus.RecordingStoped,
                AudioPath = _path,
                AudioArray = File.ReadAllBytes(_path)
            });
        }
    }
}
