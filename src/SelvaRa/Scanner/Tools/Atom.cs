/*
 * Gives derived classes a Clone, built on reflection, that copies only the public properties
 * marked for copying with StoredAttribute.
 */
namespace SelvaRa.Scanner.Tools
{
	using System;
	using System.Reflection;
	using System.ComponentModel;

	public class Atom : ICloneable
	{
		public Atom()
		{
		}

		/// <summary>
		/// The runtime type needs a public parameterless constructor. Properties that are not
		/// copied keep whatever value that constructor sets.
		/// </summary>
		public virtual object Clone()
		{
			Type type = this.GetType();
			object otherObject = type.GetConstructor(new Type[] { }).Invoke(null);
			PropertyInfo[] properties = type.GetProperties(BindingFlags.Public | BindingFlags.Instance);

			foreach (PropertyInfo property in properties)
			{
				StoredAttribute ra = (StoredAttribute)Attribute.GetCustomAttribute(property, typeof(StoredAttribute));
				if (ra != null)
				{
					object tempValue = property.GetValue(this, null);
					// Only properties whose StoredType includes the Copy flag are copied.
					if (((ra.StoredType & StoredTypes.Copy) != 0))
					{
						DefaultValueAttribute raValue = (DefaultValueAttribute)Attribute.GetCustomAttribute(property, typeof(DefaultValueAttribute));
						if (raValue != null)
						{
							object rValue = raValue.Value;
							if (object.Equals(tempValue, rValue))
							{
								//bazaldaki degerle ayni ise kopyalamaya gerek yok
								//diger edindeki deger donuklugu bozulabilir
								continue;
							}
						}
						// If the runtime type has a ShouldSerialize<Name> method, it must return
						// true for the value to be copied.
						MethodInfo ShouldSerial = GetType().GetMethod("ShouldSerialize" + property.Name);
						if (ShouldSerial == null || ((bool)ShouldSerial.Invoke(this, null)))
						{
							// Cloneable values are copied through their own Clone. Other values,
							// and nulls, are assigned as the same reference.
							if (tempValue == null)
								property.SetValue(otherObject, tempValue, null);
							else
								if (!(tempValue is ICloneable))
									property.SetValue(otherObject, tempValue, null);
								else
									property.SetValue(otherObject, (tempValue as ICloneable).Clone(), null);
						}
					}
				}
			}
			return otherObject;
		}
	}
}
