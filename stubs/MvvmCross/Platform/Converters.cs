// Stand-in for MvvmCross 4.x (MvvmCross.Platform.Converters): value converters.
using System;
using System.Globalization;

namespace MvvmCross.Platform.Converters
{
    public interface IMvxValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);
        object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }

    public abstract class MvxValueConverter : IMvxValueConverter
    {
        public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    public abstract class MvxValueConverter<TFrom, TTo> : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value that cannot be cast or converted throws here. The MvvmCross generic
            // converter catches such exceptions and returns MvxBindingConstant.UnsetValue.
            return Convert((TFrom)ChangeType(value, typeof(TFrom)), targetType, parameter, culture);
        }

        protected virtual TTo Convert(TFrom value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ConvertBack((TTo)ChangeType(value, typeof(TTo)), targetType, parameter, culture);
        }

        protected virtual TFrom ConvertBack(TTo value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        private static object ChangeType(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value))
                return value == null && type.IsValueType ? Activator.CreateInstance(type) : value;
            var underlying = Nullable.GetUnderlyingType(type) ?? type;
            if (underlying.IsEnum)
                return Enum.ToObject(underlying, value);
            return System.Convert.ChangeType(value, underlying, CultureInfo.InvariantCulture);
        }
    }
}
