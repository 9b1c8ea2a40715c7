using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.ComponentModel;

using SelvaRa.Scanner.Tools;
using SelvaRa.Scanner.Tools.GraphicTools;

namespace SelvaRa.Scanner.Define.Objects
{
  /// <summary>
  /// Represents margins.
  /// </summary>
  [TypeConverter( typeof(UniTypeConverter) )]
  public class Margins : Atom
  {
    private float  fBottom;
    private float  fLeft;
    private float  fRight;
    private float  fTop;

    /// <summary>
    /// Creates margins with the specified values.
    /// </summary>
    /// <param name="top">Margin on the top.</param>
    /// <param name="bottom">Margin on the bottom.</param>
    /// <param name="left">Margin on the left.</param>
    /// <param name="right">Margin on the right.</param>
    public Margins( float top, float bottom, float left, float right )
    {
      fTop    = top;
      fBottom = bottom;
      fLeft   = left;
      fRight  = right;
    }

    /// <summary>
    /// Creates empty margins.
    /// </summary>
    public Margins() {}

    /// <summary>
    /// Margin on the bottom.
    /// </summary>
    [ TypeConverter( typeof( MeasuredFloatConverter ) ) ]
    [ Stored( StoredModes.Value ) ]
    public float Bottom
    {
      get{ return fBottom; }
      set{ fBottom = value; }
    }

    /// <summary>
    /// Checks whether all four margins are zero.
    /// </summary>
    [ Browsable( false ) ]
    public bool IsEmpty
    {
      get{ return ( Top == 0 ) && ( Bottom == 0 ) && ( Left == 0 ) && ( Right == 0 ); }
    }

    /// <summary>
    /// Margin on the left.
    /// </summary>
    [ TypeConverter( typeof( MeasuredFloatConverter ) ) ]
    [ Stored( StoredModes.Value ) ]
    public float Left
    {
      get{ return fLeft; }
      set{ fLeft = value; }
    }

    /// <summary>
    /// Margin on the right.
    /// </summary>
    [ TypeConverter( typeof( MeasuredFloatConverter ) ) ]
    [ Stored( StoredModes.Value ) ]
    public float Right
    {
      get{ return fRight; }
      set{ fRight = value; }
    }

    /// <summary>
    /// Margin on the top.
    /// </summary>
    [ Stored( StoredModes.Value ) ]
    [ TypeConverter( typeof( MeasuredFloatConverter ) ) ]
    public float Top
    {
      get{ return fTop; }    
      set{ fTop = value; }
    }

    public override object Clone()
    {
      return new Margins( Top, Bottom, Left, Right );
    }

    public override string ToString()
    {
      return "Margins";
    }
  }
}
