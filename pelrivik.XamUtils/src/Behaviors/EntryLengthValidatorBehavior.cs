using Xamarin.Forms;

namespace pelrivik.XamUtils.Behaviors
{
    /// <summary>
    /// Keeps an entry's text to MaxLength characters: anything typed beyond is cut off.
    /// </summary>
    public class EntryLengthValidatorBehavior : Behavior<Entry>
    {
        public int MaxLength { get; set; }

        protected override void OnAttachedTo(Entry bindable)
        {
            base.OnAttachedTo(bindable);
            bindable.TextChanged += OnTextChanged;
        }

        protected override void OnDetachingFrom(Entry bindable)
        {
            bindable.TextChanged -= OnTextChanged;
            base.OnDetachingFrom(bindable);
        }

        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            var entry = (Entry)sender;
            // MaxLength of zero or below means no limit. Setting Text raises TextChanged again,
            // but the shortened text passes this check, so it stops after one round.
            if (MaxLength > 0 && entry.Text != null && entry.Text.Length > MaxLength)
                entry.Text = entry.Text.Substring(0, MaxLength);
        }
    }
}
