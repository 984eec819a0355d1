/*
 * Binds a PasswordBox's text to a bindable attached property, which the box's own Password
 * property does not allow. Setting Attach to true subscribes PasswordChanged, which copies each
 * edit into the attached Password property. A change to that property, for example from a binding
 * source, goes the other way through OnPasswordPropertyChanged into the box. The private
 * IsUpdating flag marks changes that came from the box, so the same text is not written back into
 * it.
 */
using System.Windows;
using System.Windows.Controls;

namespace Garletor.MultiTrans.Integration.Core.Converters
{
    public static class PasswordHelper
    {
        /// <summary>
        /// Defaults to an empty string. Every change runs OnPasswordPropertyChanged on the element
        /// that owns the value.
        /// </summary>
        public static readonly DependencyProperty PasswordProperty = DependencyProperty.RegisterAttached("Password", typeof(string), typeof(PasswordHelper),
                                                                                                new FrameworkPropertyMetadata(string.Empty, OnPasswordPropertyChanged));

        /// <summary>
        /// Only a change of this flag runs Attach, which adds or removes the PasswordChanged
        /// handler on the box.
        /// </summary>
        public static readonly DependencyProperty AttachProperty = DependencyProperty.RegisterAttached("Attach", typeof(bool), typeof(PasswordHelper),
                                                                                                new PropertyMetadata(false, Attach));

        /// <summary>
        /// Set to true only while PasswordChanged copies the box's text into Password.
        /// </summary>
        private static readonly DependencyProperty IsUpdatingProperty = DependencyProperty.RegisterAttached("IsUpdating", typeof(bool), typeof(PasswordHelper));

        public static void SetAttach(DependencyObject dp, bool value) => dp.SetValue(AttachProperty, value);

        public static bool GetAttach(DependencyObject dp) => (bool) dp.GetValue(AttachProperty);

        public static string GetPassword(DependencyObject dp) => (string) dp.GetValue(PasswordProperty);

        public static void SetPassword(DependencyObject dp, string value) => dp.SetValue(PasswordProperty, value);

        private static bool GetIsUpdating(DependencyObject dp) => (bool) dp.GetValue(IsUpdatingProperty);

        private static void SetIsUpdating(DependencyObject dp, bool value) => dp.SetValue(IsUpdatingProperty, value);

        /// <summary>
        /// Removes the handler before writing into the box and adds it back afterwards, so setting
        /// passwordBox.Password does not raise PasswordChanged into this helper again.
        /// </summary>
        private static void OnPasswordPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e) {
            var passwordBox = sender as PasswordBox;
            passwordBox.PasswordChanged -= PasswordChanged;

            if(!GetIsUpdating(passwordBox))
                passwordBox.Password = (string) e.NewValue;

            passwordBox.PasswordChanged += PasswordChanged;
        }

        private static void Attach(DependencyObject sender, DependencyPropertyChangedEventArgs e) {
            if(!(sender is PasswordBox passwordBox))
                return;

            // When the flag goes from true to false, only the removal runs. When it goes from
            // false to true, only the subscription runs.
            if((bool) e.OldValue)
                passwordBox.PasswordChanged -= PasswordChanged;

            if((bool) e.NewValue)
                passwordBox.PasswordChanged += PasswordChanged;
        }

        /// <summary>
        /// The order matters: IsUpdating is true during SetPassword, so OnPasswordPropertyChanged
        /// skips writing the same text back into the box.
        /// </summary>
        private static void PasswordChanged(object sender, RoutedEventArgs e) {
            var passwordBox = sender as PasswordBox;

            SetIsUpdating(passwordBox, true);
            SetPassword(passwordBox, passwordBox.Password);
            SetIsUpdating(passwordBox, false);

        }
        
        
    }
}
