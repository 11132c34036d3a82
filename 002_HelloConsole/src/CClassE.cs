/*
 * Owns a native handle and a Component, and releases both through a dispose pattern in which
 * Dispose and the finalizer share one Dispose(bool) that runs at most once.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace HelloConsole
{
    class CClassE
    {
        [DllImport("Kernel32", CharSet = CharSet.Auto)]
        private static extern bool CloseHandle(IntPtr handle);

        private IntPtr handle;
        private Component component = new Component();  //实例提供值
        private bool disposed = false;   //是否已释放的标志

        public CClassE(IntPtr handle)
        { this.handle = handle; }

        public void Dispose()
        {
            Dispose(true);
            // Dispose has already done the cleanup, so the finalizer is skipped.
            GC.SuppressFinalize(this);  //终结器终止
        }
        //如果调用了释放方法
        protected virtual void Dispose(bool disposing )
        {
            if(!this.disposed)
            {
                // Only the Dispose path touches the managed component, because on the finalizer
                // path (disposing false) that object may already have been finalized.
                if(disposing)
                { component.Dispose(); }
                CloseHandle(handle);
                handle = IntPtr.Zero;
                disposed = true;
            }
        }

        ~CClassE()  //析构函数=终结器
        {
            Dispose(false);
        }
    }
}
