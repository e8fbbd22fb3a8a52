using System;

namespace Example
{
    /// <summary>The one short example of the libraries.</summary>
    public static class Program
    {
        public static void Main()
        {
            Console.WriteLine(" a b ".RemoveAllSpaces());
        }
    }
}
