/*
 * Declares ProgramConfig as an internal class with no members or behavior.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using IxsaRio.ServerFile;
using IxsaRio.Utils;

namespace IxsaRio.Public
{
    class ProgramConfig
    {
    }
}
