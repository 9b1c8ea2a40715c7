namespace SelvaRa.Scanner.Tools
{
}
