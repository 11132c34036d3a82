using System;

namespace zenbetec.winx
{
    /// <summary>
    /// 对话框。没有窗口工具包可用，消息写到标准错误输出。
    /// </summary>
    public static class CDialog
    {
        /// <summary>
        /// 向用户显示警告信息
        /// </summary>
        /// <param name="sMessage">警告信息</param>
        public static void ShowWarning(string sMessage)
        {
            Console.Error.WriteLine("警告: {0}", sMessage);
        }
    }
}
