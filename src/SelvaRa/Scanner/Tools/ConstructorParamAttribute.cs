/*
 * Attribute for parameters that holds, as read-only text, the source property name given when the
 * attribute is applied.
 */
using System;

namespace SelvaRa.Scanner.Tools
{
  [AttributeUsage(AttributeTargets.Parameter)]
  public class ConstructorParamAttribute: Attribute
  {
    private string _SourceProperty;

    public ConstructorParamAttribute(string sourceProperty)
    {
      _SourceProperty = sourceProperty;
    }
    
    public string SourceProperty
    {
      get
      {
        return _SourceProperty;
      }
    }
    
  }
}
