/*
 * One received chunk: its bytes, and the sender text that the receive view shows.
 */
namespace SP_NET_Tool
{
    public partial class Form1
    {
        public class classData
        {
            public byte[] data;

            /// <summary>
            ///1、send 2、recv
            /// </summary>
            public string dataType = "recv";

            public string source = "";
        }
    }
}
