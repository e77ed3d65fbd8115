/*
 * Wraps one SerialPort for Form1. Received bytes are read in the port's DataReceived handler after
 * a pause of recvTimeOut ms and added as classData to listDataRecv, which Form1's display thread
 * drains. Setting COM or baudRate on an open port closes and reopens it. Errors are kept in errStr
 * and logged to log.txt under the given directory; open, close and sendMsg return false instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;

namespace SP_NET_Tool
{
    public partial class Form1
    {
        public class MySerialPort : OtherFunClassBase, IDisposable
        {
            /// <summary>
            /// 串口实例
            /// </summary>
            public SerialPort sp = new SerialPort();

            /// <summary>
            /// 最新的错误信息
            /// </summary>
            public string errStr = "";

            /// <summary>
            /// 路径
            /// </summary>
            public string path = "";

            /// <summary>
            /// 错误码文件路径
            /// </summary>
            public string iniErrorCodePath = "";

            /// <summary>
            /// 接收到的数据
            /// </summary>
            public List<classData> listDataRecv = new List<classData>();

            /// <summary>
            /// 接收等待时间
            /// </summary>
            public int recvTimeOut = 20;

            /// <summary>
            /// 获取和设置端口名
            /// </summary>
            public string COM
            {
                get
                {
                    return sp.PortName;
                }
                // SerialPort refuses a new name while it is open, so an open port is closed,
                // renamed and opened again.
                set
                {
                    if (sp.IsOpen)
                    {
                        sp.Close();
                        sp.PortName = value;
                        sp.Open();
                    }
                    else
                    {
                        sp.PortName = value;
                    }
                }
            }

            /// <summary>
            /// 获取和设置串口的波特率
            /// </summary>
            public int baudRate
            {
                get
                {
                    if (sp != null)
                        return sp.BaudRate;
                    else
                        return 0;
                }
                // Uses the same close, set and reopen sequence as COM when the port is open.
                set
                {
                    if (sp != null)
                    {
                        if (sp.IsOpen)
                        {
                            sp.Close();
                            sp.BaudRate = value;
                            sp.Open();
                        }
                        else
                        {
                            sp.BaudRate = value;
                        }
                    }
                }
            }

            /// <summary>
            /// 获取串口是否打开
            /// </summary>
            public bool isOpen
            {
                get
                {
                    if (sp != null)
                        return sp.IsOpen;
                    else
                        return false;
                }
            }

            /// <summary>
            /// 初始化
            /// </summary>
            /// <param name="direPath">日志程序路径</param>
            /// <param name="com">端口名字</param>
            /// <param name="baudRate">波特率</param>
            public MySerialPort(string direPath, string com, int baudRate = 9600)
            {

                // Defaults are 8 data bits, no parity and one stop bit; btn_SPotherSetOK can
                // change them later through setAttribute. An empty name keeps SerialPort's default
                // port name.
                sp.BaudRate = baudRate;
                if (com != "")
                {
                    sp.PortName = com;
                }
                sp.DataBits = 8;
                sp.Parity = Parity.None;
                sp.StopBits = StopBits.One;

                // SerialPort raises DataReceived on a thread of its own, not on the UI thread.
                sp.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.serialPort1_DataReceived);

                path = direPath;
                iniErrorCodePath = path + "log.txt";
            }

            /// <summary>
            /// 打开串口
            /// </summary>
            /// <returns>成功true，失败false</returns>
            public bool open()
            {
                try
                {
                    // Opening a port that is already open counts as success.
                    if (!isOpen)
                    {
                        sp.Open();
                    }
                    return true;
                }
                catch (Exception er)
                {
                    errStr = er.Message;
                    OtherFunClassBase.saveLog(iniErrorCodePath, er.ToString(), true);
                    return false;
                }
            }

            /// <summary>
            /// 关闭串口
            /// </summary>
            /// <returns>成功true，失败false</returns>
            public bool close()
            {
                try
                {
                    if (isOpen)
                    {
                        sp.Close();
                    }
                    // Undisplayed received data is discarded on close. Locked, as the port's event
                    // thread and Form1's display thread use the list too.
                    lock (listDataRecv) listDataRecv.Clear();
                    return true;
                }
                catch (Exception er)
                {
                    errStr = er.Message;
                    OtherFunClassBase.saveLog(iniErrorCodePath, er.ToString(), true);
                    return false;
                }
            }

            /// <summary>
            /// 串口输入事件
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void serialPort1_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
            {
                try
                {
                    // 添加延时便于接收端读取数据
                    System.Threading.Thread.Sleep(recvTimeOut);

                    classData classData = new classData();
                    // Everything buffered after the pause is read as one entry, so an entry may
                    // hold several messages sent in a burst, or only part of a longer one.
                    int n = sp.BytesToRead;
                    classData.data = new byte[n];
                    sp.Read(classData.data, 0, n);
                    // The source is the port name, which Form1 shows after "Recv From".
                    classData.source = COM;
                    lock (listDataRecv) listDataRecv.Add(classData);
                }
                catch (Exception er)
                {
                    // Errors are only logged; errStr is not changed here.
                    OtherFunClassBase.saveLog(iniErrorCodePath, er.ToString(), true);
                }
            }

            /// <summary>
            /// 通过串口发送命令
            /// </summary>
            /// <param name="Msg">字符串数组</param>
            /// <returns></returns>
            public bool sendMsg(string Msg)
            {
                try
                {
                    // A closed port is opened first. Write(string) encodes with sp.Encoding, which
                    // is ASCII unless changed, so characters above 0x7F go out as '?'.
                    if (!isOpen)
                    {
                        sp.Open();
                    }
                    sp.Write(Msg);
                    return true;
                }
                catch (Exception er)
                {
                    errStr = er.Message;
                    OtherFunClassBase.saveLog(iniErrorCodePath, er.ToString(), true);
                    return false;
                }
            }


            //检测是否已释放的值，以检测冗余调用
            private bool disposedValue;
            /// <summary>
            /// Dispose
            /// </summary>
            /// <param name="disposing"></param>
            protected virtual void Dispose(bool disposing)
            {
                // Runs once; later calls do nothing.
                if (!disposedValue)
                {
                    if (disposing)
                    {
                        listDataRecv.Clear();
                        sp.Close();
                    }
                    disposedValue = true;
                }
            }

            /// <summary>
            /// 设置参数
            /// </summary>
            /// <param name="portName"></param>
            /// <param name="baudRate"></param>
            /// <param name="dataBits"></param>
            /// <param name="stopBits"></param>
            /// <param name="parity"></param>
            public void setAttribute(string portName, int baudRate, int dataBits, int stopBits, int parity)
            {
                // COM is set first, through its close-and-reopen setter, and the other values are
                // set on the port directly. stopBits and parity are cast to the enums, so they
                // must be valid enum values, as the combo box positions are.
                COM = portName;
                sp.BaudRate = baudRate;
                sp.DataBits = dataBits;
                sp.StopBits = (StopBits)stopBits;
                sp.Parity = (Parity)parity;
            }

            /// <summary>
            /// 加载参数
            /// </summary>
            /// <param name="portName"></param>
            /// <param name="baudRate"></param>
            /// <param name="dataBits"></param>
            /// <param name="stopBits"></param>
            /// <param name="parity"></param>
            public void getAttribute(out string portName, out int baudRate, out int dataBits, out int stopBits, out int parity)
            {
                // Returns the enums as ints, which match the combo box positions.
                portName = COM;
                baudRate = sp.BaudRate;
                dataBits = sp.DataBits;
                stopBits = (int)sp.StopBits;
                parity = (int)sp.Parity;
            }


            public void Dispose()
            {
                // 不要更改此代码。清理代码插入上面的 Dispose(bool disposing) 中。
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        }
    }
}
