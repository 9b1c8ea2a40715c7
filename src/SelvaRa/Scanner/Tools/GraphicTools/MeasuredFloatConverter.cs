using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;

namespace SelvaRa.Scanner.Tools.GraphicTools
{
    /// <summary>
    /// Convert for measured float values
    /// </summary>
    public class MeasuredFloatConverter :TypeConverter
    {
        public MeasuredFloatConverter()
        {}

        /// <summary>
        /// Determine if it can convert float point value
        /// </summary>
        /// <param name="context"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type type)
        {
            if(type == typeof(string))
                return true;
            return base.CanConvertFrom(context, type);
        }

        /// <summary>
        /// Whether can cover float point value
        /// </summary>
        /// <param name="context"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type type)
        {
            if(type == typeof(string))
                return true;
            return base.CanConvertTo(context, type);
        }

        /// <summary>
        /// Convert the value in specified measure to float value in internal unit
        /// </summary>
        /// <param name="context"></param>
        /// <param name="culture"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // Non-string input goes to the base converter, which throws NotSupportedException for
            // types it cannot convert.
            if(!(value is string))
                return base.ConvertFrom(context, culture, value);
            IMeasureUnitService measureUnitService = null;
            // Outside a designer the context is null. With no unit service, the text is taken as
            // already in internal units.
            if (context != null)
            {
                measureUnitService =
                (IMeasureUnitService)context.GetService(typeof(IMeasureUnitService));
            }

            //no service is no unit conversation
            if (measureUnitService == null)
                return
                    float.Parse((string)value, culture);

            // Parse throws FormatException on text that is not a number in the given culture.
            // Example: "10" in millimetres gives 10 × 11.811 ≈ 118.11 internal units.
            float floatValue = float.Parse((string)value, culture);
            return Unit.Convert(floatValue, measureUnitService.MeasureUnit, Unit.InternalUnit);
        }

        /// <summary>
        /// convert float value from internal unit to specified measur format
        /// </summary>
        /// <param name="context"></param>
        /// <param name="culture"></param>
        /// <param name="value"></param>
        /// <param name="destinationType"></param>
        /// <returns></returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // The value must be a boxed float whatever the destination type, because this cast
            // runs before the destination check.
            float floatValue = (float)value;
            if (destinationType != typeof(string))
                return base.ConvertTo(context, culture, value, destinationType);

            IMeasureUnitService measureUnitService = null;
            if (context != null)
            {
                measureUnitService =
                (IMeasureUnitService)context.GetService(typeof(IMeasureUnitService));
            }

            //no service is no unit conversation
            if (measureUnitService == null)
                return floatValue.ToString(culture);
            // Example: 118.11 internal units shown in millimetres is 118.11 / 11.811 ≈ 10.0.
            // Rounding to three decimals keeps round-trip float noise out of the shown text.
            float convertValue = Unit.Convert(floatValue, Unit.InternalUnit, measureUnitService.MeasureUnit);
            //round float pointer value to 3 sign

            return  ((float)Math.Round(convertValue,3)).ToString(culture);
        }
    }
}
