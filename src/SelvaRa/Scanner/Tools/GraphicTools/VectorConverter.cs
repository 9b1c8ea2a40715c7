/*
 * Lets a Vector be edited in a property grid as text such as "1.5; 2" and written out by the
 * designer as a constructor call. When the context offers an IMeasureUnitService, text is read in
 * that service's unit and converted to Unit.InternalUnit, with the reverse on output; without the
 * service the numbers pass through unchanged. GetProperties and CreateInstance let the grid expand
 * X and Y and rebuild a Vector from them.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;

namespace SelvaRa.Scanner.Tools.GraphicTools
{
	public class VectorConverter:TypeConverter
	{
		#region Public Methods

		public VectorConverter()
		{
		}

		#endregion

		#region Helper Methods

		public override bool CanConvertFrom (System.ComponentModel.ITypeDescriptorContext context, System.Type type)
		{
			if (type == typeof (string)) 
			{
				return true;
			}
			else
			{
				return base.CanConvertFrom (context, type);
			}
		}

		public override bool CanConvertTo (System.ComponentModel.ITypeDescriptorContext context, System.Type type)
		{ 
			if (type == typeof (InstanceDescriptor)) 
			{
				return true;
			}
			else if (type == typeof (string))
			{
				return true;
			}
			else
			{
				return base.CanConvertTo (context, type);
			}
		}

		public override object ConvertFrom (ITypeDescriptorContext context, CultureInfo culture, object value) 
		{
			
			if (value is string) 
			{
				// Both ':' and ';' separate the two numbers; only the first two items are read,
				// and each is parsed with the given culture.
				string [] items = ((string) value).Split (new char [] {':', ';'});
				
				IMeasureUnitService unitService = null;
				
				if (context != null) 
				{
					unitService = (IMeasureUnitService) context.GetService (typeof (IMeasureUnitService));
				}

				if (unitService != null) 
				{
					Vector v = new Vector(float.Parse(items[0], culture), float.Parse(items[1], culture));
					return v.ConvertUnits(unitService.MeasureUnit, Unit.InternalUnit);
				}
				else 
				{
					return new Vector (float.Parse (items[0], culture), float.Parse (items[1], culture));
				}

			}
			else 
			{
				return base.ConvertFrom (context, culture, value);
			}
		}

		public override object ConvertTo (ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) 
		{
			// The value is cast before the destination type is checked, so it must be a Vector for
			// every target.
			Vector v = (Vector) value;
			
			if (destinationType == typeof (string))
			{
				IMeasureUnitService unitService = null;
				
				if (context != null) {
					unitService = (IMeasureUnitService) context.GetService (typeof (IMeasureUnitService));
				}
				
				if (unitService == null) {
					return v.X.ToString (culture) + "; " + v.Y.ToString (culture);
				}
				else 
				{
					Vector vtUnits = v.ConvertUnits(Unit.InternalUnit, unitService.MeasureUnit);
                    // Rounding to three decimals drops float noise left by unit conversion, so
                    // 2.5400001 shows as 2.54.
                    vtUnits.X = (float)System.Math.Round(vtUnits.X, 3);
                    vtUnits.Y = (float)System.Math.Round(vtUnits.Y, 3);
					
					return vtUnits.X.ToString (culture) + "; " + vtUnits.Y.ToString (culture);
				}
			}
			else if (destinationType == typeof (InstanceDescriptor)) 
			{
				// Designer serialization emits a call to Vector's (float, float) constructor with
				// the raw internal-unit X and Y, with no unit conversion.
				Type [] types = new Type [2] {typeof (float), typeof (float)};
				ConstructorInfo info = typeof (Vector).GetConstructor (types);
				object [] objs = new object [2] {v.X, v.Y};

				return new InstanceDescriptor (info, objs);
			}
			else 
			{
				return base.ConvertTo(context, culture, value, destinationType);
			}
		}

		public override object CreateInstance (System.ComponentModel.ITypeDescriptorContext context, IDictionary propertyValues)
		{
			// The grid passes the sub-property values keyed "X" and "Y", and each must unbox as
			// float.
			return new Vector ((float) propertyValues["X"], (float) propertyValues["Y"]);
		}
		
		public override bool GetCreateInstanceSupported (System.ComponentModel.ITypeDescriptorContext context)
		{
			return true;
		}

		public override PropertyDescriptorCollection GetProperties (System.ComponentModel.ITypeDescriptorContext context, object value, System.Attribute[] attributes)
		{
			return TypeDescriptor.GetProperties (typeof (Vector), attributes);
		}
		
		public override bool GetPropertiesSupported (ITypeDescriptorContext context) 
		{
			return true;
		}			

		#endregion
	}
}
