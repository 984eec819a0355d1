/*
 * One-way converter that shows an element only when the bound string is exactly the column caption
 * "TASK DELIVERY DATE".
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;


namespace Garletor.MultiTrans.Integration.Core.Converters {
	public class StringContentToVisibilityConverter : IValueConverter {
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
			var strContent = value as string;

			// The match is ordinal and case-sensitive, so "Task Delivery Date" gives Hidden. Null,
			// non-string and whitespace values also give Hidden, which keeps the element's layout
			// space.
			return string.IsNullOrWhiteSpace(strContent) || !strContent.Equals("TASK DELIVERY DATE") ? Visibility.Hidden : Visibility.Visible;
		}
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
			throw new System.NotSupportedException();
		}

		
	}
}
