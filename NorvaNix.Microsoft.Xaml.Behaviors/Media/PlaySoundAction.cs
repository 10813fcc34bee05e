using System;
using System.Windows.Media;

namespace NorvaNix.Microsoft.Xaml.Behaviors.Media
{
    /// <summary>
    /// Plays the sound file named by Source.
    /// </summary>
    public class PlaySoundAction : TriggerAction
    {
        public Uri Source { get; set; }

        protected internal override void Invoke(object parameter)
        {
            if (Source == null)
            {
                return;
            }

            var player = new MediaPlayer();
            player.Open(Source);
            player.Play();
        }
    }
}
