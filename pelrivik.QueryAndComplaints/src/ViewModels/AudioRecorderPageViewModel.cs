using Prism.Commands;
using Prism.Navigation;
using Microsoft.Practices.Unity;
using System;
using FormsToolkit;
using pelrivik.XamUtils.Interfaces;
using pelrivik.XamUtils.Models;
using pelrivik.Statics;
using Acr.UserDialogs;
using Plugin.Media.Abstractions;
using Plugin.MediaManager;
using Xamarin.Forms;

namespace pelrivik.QueryAndComplaints.ViewModels
{
    /// <summary>
    /// View model for the voice-note screen; recording state is driven only by "AudioInfor"
    /// messages from the platform recorder, not by the commands directly.
    /// </summary>
    public class AudioRecorderPageViewModel : PrismBaseViewModel, INavigatingAware
    {
        IUnityContainer _unityContainer { get; }

        DelegateCommand _startOrResumeRecording;

        public DelegateCommand StartOrResumeRecording
        {
            get { return _startOrResumeRecording; }
            set
            {
                if (object.Equals(_startOrResumeRecording, value))
                    return;
                _startOrResumeRecording = value;
                OnPropertyChanged();
            }
        }


        DelegateCommand _save;

        public DelegateCommand SaveCommand
        {
            get { return _save; }
            set
            {
                if (object.Equals(_save, value))
                    return;
                _save = value;
                OnPropertyChanged();
            }
        }

        DelegateCommand _pauseRecording;

        public DelegateCommand PauseRecording
        {
            get { return _pauseRecording; }
            set
            {
                if (object.Equals(_pauseRecording, value))
                    return;
                _pauseRecording = value;
                OnPropertyChanged();
            }
        }

        DelegateCommand _stopRecording;

        public DelegateCommand StopRecording
        {
            get { return _stopRecording; }
            set
            {
                if (object.Equals(_stopRecording, value))
                    return;
                _stopRecording = value;
                OnPropertyChanged();
            }
        }

        DelegateCommand _playRecordedAudio;

        public DelegateCommand PlayRecordedAudioCommand
        {
            get { return _playRecordedAudio; }
            set
            {
                if (object.Equals(_playRecordedAudio, value))
                    return;
                _playRecordedAudio = value;
                OnPropertyChanged();
            }
        }

        DelegateCommand _stopRecordedAudio;

        public DelegateCommand StopRecordedAudioCommand
        {
            get { return _stopRecordedAudio; }
            set
            {
                if (object.Equals(_stopRecordedAudio, value))
                    return;
                _stopRecordedAudio = value;
                OnPropertyChanged();
            }
        }


        bool _isPlayableAudioAvailable;

        public bool IsPlayableAudioAvailable
        {
            get { return _isPlayableAudioAvailable; }
            set
            {
                if (_isPlayableAudioAvailable == value)
                    return;

                _isPlayableAudioAvailable = value;
                OnPropertyChanged();

            }
        }

        bool _isRecording;

        public bool IsRecording
        {
            get { return _isRecording; }
            set
            {
                if (_isRecording == value)
                    return;

                _isRecording = value;
                OnPropertyChanged();

            }
        }

        bool _isRecordingProcess;

        public bool IsRecordingProcess
        {
            get { return _isRecordingProcess; }
            set
            {
                if (_isRecordingProcess == value)
                    return;

                _isRecordingProcess = value;
                OnPropertyChanged();

            }
        }

        string _isRecordingStatus;

        public string IsRecordingStatusText
        {
            get { return _isRecordingStatus; }
            set
            {
                if (string.Equals(_isRecordingStatus, value, StringComparison.Ordinal))
                    return;

                _isRecordingStatus = value;
                OnPropertyChanged();

            }
        }

        string _startPauseRecordingText;

        public string StartPauseRecordingText
        {
            get { return _startPauseRecordingText; }
            set
            {
                if (string.Equals(_startPauseRecordingText, value, StringComparison.Ordinal))
                    return;

                _startPauseRecordingText = value;
                OnPropertyChanged();

            }
        }


        string _timeCounterText;

        public string AudioPeriodCounterText
        {
            get { return _timeCounterText; }
            set
            {
                if (string.Equals(_timeCounterText, value, StringComparison.Ordinal))
                    return;

                _timeCounterText = value;
                OnPropertyChanged();

            }
        }

        bool _isPlaying;
        public bool IsPlaying
        {
            get { return _isPlaying; }
            set
            {
                if (_isPlaying == value)
                    return;

                _isPlaying = value;
                OnPropertyChanged();

            }
        }

        private int _position;

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        public int Position {

            get { return _position; }

            set
            {
                if (_position == value) return;
                _position = value;
                OnPropertyChanged();

            }

        }

        private int _minPosition;
        /// <summary>
        /// Gets or sets the minimum value.
        /// </summary>
        /// <value>The minimum value.</value>
        public int MinPosition
        {
            get { return _minPosition; }
            set
            {
                if (_minPosition == value) return;
                _minPosition = value;
                OnPropertyChanged();
            }
        }
        private int _maxPosition;
        /// <summary>
        /// Gets or sets the maximum value.
        /// </summary>
        /// <value>The maximum value.</value>
        public int MaxPosition
        {
            get { return _maxPosition; }
            set
            {
                if (_maxPosition == value) return;
                _maxPosition = value;
                OnPropertyChanged();
            }
        }

        DelegateCommand _trackerValChanged;

        public DelegateCommand TrackerValueChange
        {
            get { return _trackerValChanged; }
            set
            {
                if (object.Equals(_trackerValChanged, value))
                    return;
                _trackerValChanged = value;
                OnPropertyChanged();
            }
        }

        string _respondTo;

        public string respondTo
        {
            get { return _respondTo; }
            set
            {
                if (string.Equals(_respondTo, value, StringComparison.Ordinal))
                    return;

                _respondTo = value;
                OnPropertyChanged();

            }
        }

        AudioInfor _audioInfor;

        public AudioInfor audioInfor
        {
            get { return _audioInfor; }
            set
            {
                if (object.Equals(_audioInfor, value))
                    return;

                _audioInfor = value;
                OnPropertyChanged();
            }
        }

        private int _timerGeneration;
        private int _totlaSecondsRecorded;
        public int TotlaSecondsRecorded {
            get { return _totlaSecondsRecorded; }
            set {
                if (_totlaSecondsRecorded == value)
                    return;

                _totlaSecondsRecorded = value;
                OnPropertyChanged();

            } 
        }
        public AudioRecorderPageViewModel(INavigationService navigationService, IUnityContainer unityContainer)
            : base(navigationService)
        {

            _unityContainer = unityContainer;
            TotlaSecondsRecorded = 0;
            IsPlaying = false;
            StartOrResumeRecording = new DelegateCommand(OnStartOrResumeRecording);
            StopRecording = new DelegateCommand(OnStopRecording);
            PlayRecordedAudioCommand = new DelegateCommand(OnPlayRecordedAudioCommand);
            StopRecordedAudioCommand = new DelegateCommand(OnStopRecordedAudioCommand);
            SaveCommand = new DelegateCommand(OnSaveCommand);

            IsPlayableAudioAvailable = false;
            StartPauseRecordingText = "Start recording";
            TrackerValueChange = new DelegateCommand(OnTrackerValueChange);

            Position = 0;
            MaxPosition = 100;
            MinPosition = 0;

            audioInfor = new AudioInfor();


            // Every recorder state change arrives here, so the flags and texts must be set in this
            // handler; the commands only ask the recorder service to act.
            MessagingService.Current.Subscribe<AudioInfor>("AudioInfor", (obj, results) =>
             {
                 switch (results.RecordingStatus)
                 {
                     case (int)RecordingStatus.RecordingStarted:
                         IsRecording = true;
                         IsRecordingProcess = true;
                         IsPlayableAudioAvailable = false;
                         IsRecordingStatusText = "Recording...";
                         StartPauseRecordingText = "Stop recording";
                         // The counter restarts on every start message, so a resume after pause
                         // also counts from zero.
                         TotlaSecondsRecorded = 0;
                         // The one-second timer keeps running only while RecuringFunction returns
                         // true, so IsRecording must be set before this line or the timer stops
                         // after its first tick.
                         var generation = ++_timerGeneration;
                         if (IsRecording)
                             Device.StartTimer(TimeSpan.FromSeconds(1), () => generation == _timerGeneration && RecuringFunction());
                         break;
                     case (int)RecordingStatus.RecordingStoped:
                         IsRecordingProcess = false;
                         IsRecording = false;
                         StartPauseRecordingText = "Re-record";
                         IsPlayableAudioAvailable = true;
                         // The incoming message replaces the stored info, so the path and audio
                         // bytes used by playback and save come from the stop message.
                         audioInfor = results;
                         // The recorded length is taken from the local seconds counter, not from
                         // the message; for example, a stop after 7 ticks stores 7.
                         audioInfor.AudioTotalPeriod = TotlaSecondsRecorded;
                         TotlaSecondsRecorded = audioInfor.AudioTotalPeriod;
                         break;

                     case (int)RecordingStatus.RecordingCanceled:
                         IsRecording = false;
                         IsRecordingProcess = false;
                         IsPlayableAudioAvailable = false;
                         break;
                     // Pausing clears IsRecording, which makes the running timer stop and zero the
                     // counter on its next tick.
                     case (int)RecordingStatus.RecordingPaused:
                         StartPauseRecordingText = "Resume";
                         IsRecordingStatusText = "Paused";
                         IsRecording = false;
                         break;
                 }

             });



        }

        private void OnTrackerValueChange()
        {
        }

        /// <summary>
        /// Saving requires both the playable flag, set only by a stop message, and audio bytes;
        /// otherwise the same alert is shown.
        /// </summary>
        private async void OnSaveCommand()
        {
            if (IsPlayableAudioAvailable)
            {
                if (audioInfor.AudioArray != null)
                {
                    var param = new NavigationParameters();
                    param.Add("AudioArray", audioInfor.AudioArray);
                    param.Add("AudioPath", audioInfor.AudioPath);

                    // Playback is stopped before leaving so the player does not keep running after
                    // the screen is gone.
                    stopSound();

                    // The previous screen receives the audio as "AudioArray" and "AudioPath"
                    // parameters.
                    await _navigationService.GoBackAsync(param);
                }
                else
                {
                    UserDialogs.Instance.Alert("No audio is recorded...");
                }

            }
            else
            {
                UserDialogs.Instance.Alert("No audio is recorded...");
            }
        }

        private void OnStopRecordedAudioCommand()
        {
            stopSound();
        }

        /// <summary>
        /// Each call adds the handlers again, so after several plays each event runs its handler
        /// once per earlier call.
        /// </summary>
        private async void OnPlayRecordedAudioCommand()
        {
            if (audioInfor != null)
            {
                // The failure handler is attached before playback starts so an immediate failure
                // is still caught.
                CrossMediaManager.Current.MediaFailed += Current_MediaFailed;
                playSound(audioInfor.AudioPath);

                CrossMediaManager.Current.MediaFinished += Current_MediaFinished;
                CrossMediaManager.Current.PlayingChanged += Current_PlayingChanged;

            }
            else
            {
                CrossMediaManager.Current.MediaFinished += Current_MediaFinished;

            }
        }

        private void Current_MediaFailed(object sender, Plugin.MediaManager.Abstractions.EventArguments.MediaFailedEventArgs e)
        {
            stopSound();
        }

        /// <summary>
        /// The whole position in seconds is used, so the tracker value matches the slider maximum
        /// for longer clips; for example 1:05 gives 65.
        /// </summary>
        private void Current_PlayingChanged(object sender, Plugin.MediaManager.Abstractions.EventArguments.PlayingChangedEventArgs e)
        {
            TotlaSecondsRecorded = (int)e.Position.TotalSeconds;
            // The slider maximum follows the media duration in whole seconds, replacing the
            // initial 100.
            MaxPosition = Convert.ToInt32(CrossMediaManager.Current.Duration.TotalSeconds);
            Position = (int)e.Position.TotalSeconds;
        }

        public async void playSound(string filePath)
        {

            var mediaFile = new Plugin.MediaManager.Abstractions.Implementations.MediaFile(filePath,
                Plugin.MediaManager.Abstractions.Enums.MediaFileType.Audio,
                Plugin.MediaManager.Abstractions.Enums.ResourceAvailability.Local);

            await CrossMediaManager.Current.Play(mediaFile);
            // IsPlaying is set only after Play completes.
            IsPlaying = true;

        }

        /// <summary>
        /// Exceptions from stopping are swallowed so an end-of-media event never throws into the
        /// player.
        /// </summary>
        private void Current_MediaFinished(object sender, Plugin.MediaManager.Abstractions.EventArguments.MediaFinishedEventArgs e)
        {
            try
            {
                CrossMediaManager.Current.Stop();
                IsPlaying = false;
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Nothing is stopped unless a finished recording exists; the flag is false while recording
        /// or after a cancel.
        /// </summary>
        public async void stopSound()
        {
            if (IsPlayableAudioAvailable)
            {
                try
                {
                    await CrossMediaManager.Current.Stop();
                    IsPlaying = false;
                }
                catch (Exception) { }
            }
        }

        private void OnStopRecording()
        {
            // The stop request is sent only while a recording is active or paused.
            if (IsRecordingProcess || IsRecording)
            {
                var recorderService = DependencyService.Get<IAudioRecorderService>();
                recorderService.StopRecording();

            }
        }

        /// <summary>
        /// Seeks only when the new position differs by more than 5 seconds, so small slider moves
        /// from position updates do not restart playback; for example 12 to 15 is ignored, 12 to 20
        /// seeks.
        /// </summary>
        public void PlayFromPosition(double newPosition)
        {
            double differece = Math.Abs(CrossMediaManager.Current.Position.TotalSeconds - newPosition);

            if (differece > 5)
                CrossMediaManager.Current.Seek(TimeSpan.FromSeconds(newPosition));


        }

        /// <summary>
        /// A start is ignored while already recording; a paused recording has IsRecording false, so
        /// this also resumes.
        /// </summary>
        private void OnStartOrResumeRecording()
        {

            if (!IsRecording)
            {
                var recorderService = DependencyService.Get<IAudioRecorderService>();
                // Playback is stopped first so the player and recorder do not run at the same
                // time.
                if (IsPlaying)
                {
                    stopSound();
                }
                recorderService.StartRecording();
            }
        }

        /// <summary>
        /// Timer callback: adds one second per tick and returns false once recording stops, which
        /// ends the timer.
        /// </summary>
        bool RecuringFunction()
        {
            TotlaSecondsRecorded++;

            // After a stop or pause the extra tick is discarded by zeroing the counter.
            if (!IsRecording)
                TotlaSecondsRecorded = 0;

            return IsRecording;
        }

        /// <summary>
        /// Recording and playback are stopped and the message subscription is removed, so a
        /// destroyed view model no longer reacts to recorder messages.
        /// </summary>
        public override void Destroy()
        {
            DependencyService.Get<IAudioRecorderService>().StopRecording();
            stopSound();
            MessagingService.Current.Unsubscribe<AudioInfor>("AudioInfor");
        }

        public override void OnNavigatingTo(NavigationParameters parameters)
        {
            // The caller must pass a "Subscriber" parameter; without it this line throws.
            this.respondTo = parameters["Subscriber"].ToString();
        }

        public override void OnNavigatedFrom(NavigationParameters parameters)
        {
            // Leaving the screen while recording stops the recorder so it does not keep capturing
            // in the background.
            if (this.audioInfor.RecordingStatus == (int)RecordingStatus.RecordingStarted)
            {
                DependencyService.Get<IAudioRecorderService>().StopRecording();
            }
        }
    }
}
