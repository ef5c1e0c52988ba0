/*
 * A 40 by 40 circular badge that shows the upper-cased initials of its bindable Name and
 * recomputes them whenever Name changes.
 */
using System.Linq;
using Xamarin.Forms;

namespace Drarivio.Orca.Mobile.Controls
{
    /// <summary>
    /// A round badge with the initials of Name: the first letters of its first and last words,
    /// e.g. "Jane Doe" gives "JD", "jane" gives "J".
    /// </summary>
    public class InitialsView : Frame
    {
        /// <summary>
        /// The default is null, and every change, including one to null, resets the label text
        /// through GetInitials.
        /// </summary>
        public static readonly BindableProperty NameProperty =
            BindableProperty.Create(nameof(Name), typeof(string), typeof(InitialsView), null,
                propertyChanged: (bindable, oldValue, newValue) => ((InitialsView)bindable).initialsLabel.Text = GetInitials((string)newValue));

        readonly Label initialsLabel = new Label { HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Center, FontAttributes = FontAttributes.Bold };

        public InitialsView()
        {
            Padding = 0;
            WidthRequest = 40;
            HeightRequest = 40;
            // This is half of the 40-unit side, which makes the frame a circle.
            CornerRadius = 20;
            HasShadow = false;
            BackgroundColor = Color.FromHex("#43A0E7");
            initialsLabel.TextColor = Color.White;
            Content = initialsLabel;
        }

        public string Name
        {
            get => (string)GetValue(NameProperty);
            set => SetValue(NameProperty, value);
        }

        static string GetInitials(string name)
        {
            // Spaces, dots, underscores and hyphens all separate words, and empty pieces are
            // dropped, so null or "" gives no words and an empty badge.
            string[] words = (name ?? "").Split(new[] { ' ', '.', '_', '-' }, System.StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                return "";
            string initials = words[0].Substring(0, 1);
            // Middle words are skipped: "anna-maria lee" splits into anna, maria and lee and gives
            // "AL", while a single word gives one letter.
            if (words.Length > 1)
                initials += words.Last().Substring(0, 1);
            return initials.ToUpperInvariant();
        }
    }
}
