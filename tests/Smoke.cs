using System;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Xunit.Abstractions;
public class Smoke
{
    ITestOutputHelper o; public Smoke(ITestOutputHelper o) { this.o = o; }
    [Fact]
    public void Env()
    {
        o.WriteLine("cwd " + Environment.CurrentDirectory);
        o.WriteLine("base " + AppDomain.CurrentDomain.BaseDirectory);
        o.WriteLine("startup " + Application.StartupPath);
        o.WriteLine("ctx " + SynchronizationContext.Current);
        o.WriteLine("apt " + Thread.CurrentThread.GetApartmentState());
        o.WriteLine("iomap " + Environment.GetEnvironmentVariable("MONO_IOMAP"));
        var p = new Panel();
        o.WriteLine("ctx2 " + SynchronizationContext.Current);
        try { IxsaRio.Global.SuspendLayout(p); IxsaRio.Global.ResumeLayout(p); o.WriteLine("sendmessage ok"); } catch (Exception e) { o.WriteLine("sendmessage " + e.GetType()); }
    }
}
