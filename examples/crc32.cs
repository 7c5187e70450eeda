#:project ../src/HPScriptManifest/HPScriptManifest.csproj
// Prints the CRC-32 of a file, read through a BufferedStream, and of a text:
// dotnet run examples/crc32.cs -- FILE TEXT
using System;
using System.IO;
using HPScriptManifest;

CheckSumUtil checkSum = new CheckSumUtil();
using (BufferedStream stream = new BufferedStream(File.OpenRead(args[0])))
{
    Console.WriteLine(checkSum.getCRC32(stream).ToString("X8"));
}
Console.WriteLine(checkSum.getCRC32(args[1]).ToString("X8"));
