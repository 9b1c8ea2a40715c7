/*
 * Marks constructors with an AutoConstructorKind that is set once at construction and then only
 * read through Kind.
 */
using System;

namespace SelvaRa.Scanner.Tools
{
  [ AttributeUsage( AttributeTargets.Constructor ) ]
  public class AutoConstructorAttribute : Attribute
  {
    /// <summary>
    /// Stays Special unless the constructor taking a kind overrides it.
    /// </summary>
    AutoConstructorKind fKind = AutoConstructorKind.Special;
    public AutoConstructorAttribute()
    {
    }
			
    public AutoConstructorAttribute( AutoConstructorKind kind ) : base()
    {
      fKind = kind;
    }
			
    public AutoConstructorKind Kind
    {
      get { return fKind; }
    }

  }
}
