namespace IxsaRio.Test
{
    public class ServerAPIFactory
    {
        public static ExecuteServerAPI CreateServerAPI()
        {
            return new ExecuteServerAPI();
        }
    }
}
