using System;

namespace installZENDADOR {
    class Program {
        /// <summary>
        /// Writes the result that the file in args[0] holds for the section in args[1].
        /// </summary>
        static void Main(string[] args) {
            Console.Write(new iniReader(args[0]).getResult(args[1]));
        }
    }
}
