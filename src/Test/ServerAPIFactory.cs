/*
 * Returns a new ServiceAPI on every call; nothing is cached.
 */
namespace IxsaRio.Test
{
    public class ServerAPIFactory
    {
        public static ServiceAPI CreateServerAPI()
        {
            return new ServiceAPI();
        }
    }
}
