using System.ComponentModel.Design;

namespace SelvaRa.Scanner.Tools
{
}
