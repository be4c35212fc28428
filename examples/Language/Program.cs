// Looks up each localised string of the library's table, and one id that has no entry.
using System;
using mguardxlib;

CMLanguage language = new CMLanguage();
for (uint id = 1U; id <= 5U; id++)
{
    Console.WriteLine($"{id}: GetString \"{language.GetString(id)}\", GetWString \"{language.GetWString(id)}\"");
}
language.Dispose();
language.Dispose();
Console.WriteLine("CMLanguage disposed twice");

using (CMChangeEventCommandHelper helper = new CMChangeEventCommandHelper())
{
    Console.WriteLine("CMChangeEventCommandHelper created and disposed");
}
