/*
 * Switches the current thread's culture and UI culture to a named culture for the life of a using
 * block, and puts back the ones it replaced on Dispose.
 */
namespace BridaVel.Utilities.CSharp.Common.Threading
{
    using System;
    using System.Globalization;
    using System.Threading;

    public class LanguageScope : IDisposable
    {
        /// <summary>
        /// Null means this culture was left unchanged, so Dispose doesn't touch it.
        /// </summary>
        CultureInfo mPreviousThreadCulture;
        CultureInfo mPreviousThreadUICulture;

        public LanguageScope(string culture)
        {
            var currentThread = Thread.CurrentThread;
            var currThreadCulture = currentThread.CurrentCulture;
            // The switch is skipped when the current culture's EnglishName equals the argument,
            // ignoring case. Otherwise the thread culture is set only after GetCultureInfo
            // succeeds, and GetCultureInfo throws for an unknown name.
            if(!string.Equals(currThreadCulture.EnglishName, culture, StringComparison.OrdinalIgnoreCase))
            {
                var newCulture = CultureInfo.GetCultureInfo(culture);
                currentThread.CurrentCulture = newCulture;
                mPreviousThreadCulture = currThreadCulture;
            }

            var currThreadUICulture = currentThread.CurrentUICulture;
            if (!string.Equals(currThreadUICulture.EnglishName, culture, StringComparison.OrdinalIgnoreCase))
            {
                var newCulture = CultureInfo.GetCultureInfo(culture);
                currentThread.CurrentUICulture = newCulture;
                mPreviousThreadUICulture = currThreadUICulture;
            }
        }

        /// <summary>
        /// Restores the cultures on Thread.CurrentThread, so the scope must be disposed on the
        /// thread that created it.
        /// </summary>
        public void Dispose()
        {
            if (mPreviousThreadUICulture != null)
                Thread.CurrentThread.CurrentUICulture = mPreviousThreadUICulture;
            if (mPreviousThreadCulture != null)
                Thread.CurrentThread.CurrentCulture = mPreviousThreadCulture;
        }
    }
}
