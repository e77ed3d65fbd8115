using System;
using System.IO;
using System.Text.RegularExpressions;

namespace SP_NET_Tool
{
    /// <summary>
    /// Input checks and the log writer shared by Form1 and the transport classes.
    /// </summary>
    public class OtherFunClassBase
    {
        /// <summary>
        /// 判断IP地址：四段点分十进制，每段0到255
        /// </summary>
        /// <param name="ip"></param>
        /// <returns></returns>
        public static bool judgeIPAdress(string ip)
        {
            return Regex.IsMatch(ip, @"^((25[0-5]|2[0-4][0-9]|1?[0-9]?[0-9])\.){3}(25[0-5]|2[0-4][0-9]|1?[0-9]?[0-9])$");
        }

        /// <summary>
        /// 判断 IP:端口号，例如 "127.0.0.1:15000"
        /// </summary>
        /// <param name="ipPort"></param>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <returns></returns>
        public static bool judgeIPAdressPort(string ipPort, out string ip, out int port)
        {
            ip = "";
            port = 0;
            string[] parts = ipPort.Split(':');
            if (parts.Length != 2 || !judgeIPAdress(parts[0]) || !Regex.IsMatch(parts[1], "^[0-9]{1,5}$") || int.Parse(parts[1]) > 65535)
            {
                return false;
            }
            ip = parts[0];
            port = int.Parse(parts[1]);
            return true;
        }

        /// <summary>
        /// 判断HEX字符：十六进制数字，以空格分隔
        /// </summary>
        /// <param name="hex"></param>
        /// <returns></returns>
        public static bool judgeHEX(string hex)
        {
            return Regex.IsMatch(hex, "^[0-9A-Fa-f ]*$");
        }

        /// <summary>
        /// 追加写入文件，不抛出异常。isErr为true时写成带时间的一行，否则原样写入
        /// </summary>
        /// <param name="path"></param>
        /// <param name="text"></param>
        /// <param name="isErr"></param>
        public static void saveLog(string path, string text, bool isErr)
        {
            try
            {
                if (isErr)
                {
                    text = "[" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "]" + text + Environment.NewLine;
                }
                File.AppendAllText(path, text);
            }
            catch (Exception)
            {
            }
        }
    }
}
