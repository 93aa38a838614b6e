extern alias device;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using System.Threading;
using System.Windows.Forms;
using SimpleWinUSBDemo;
using Xunit;
using DBOSDevice = device::DBOSDevice;

// The tests bind UDP port 5000 and create forms: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Reaches the program's private controls, fields and handlers, as its own code does.
static class Ui
{
    const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

    static FieldInfo Field(object owner, string name)
    {
        for (Type type = owner as Type ?? owner.GetType(); type != null; type = type.BaseType)
            if (type.GetField(name, All) != null)
                return type.GetField(name, All);
        throw new MissingFieldException(name);
    }

    public static T Get<T>(object owner, string name) { return (T)Field(owner, name).GetValue(owner); }

    public static void Set(object owner, string name, object value) { Field(owner, name).SetValue(owner, value); }

    // Mono's FieldInfo.GetValue crashes on a pointer field, so the field is loaded by IL.
    public static unsafe void* Pointer(object owner, string name)
    {
        FieldInfo field = Field(owner, name);
        var load = new DynamicMethod("", typeof(IntPtr), new[] { typeof(object) }, typeof(Ui).Module, true);
        ILGenerator il = load.GetILGenerator();
        if (field.IsStatic)
            il.Emit(OpCodes.Ldsfld, field);
        else
        {
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Ldfld, field);
        }
        il.Emit(OpCodes.Ret);
        return (void*)(IntPtr)load.Invoke(null, new[] { owner });
    }

    public static object Call(object owner, string name, params object[] args)
    {
        try { return owner.GetType().GetMethod(name, All).Invoke(owner, args); }
        catch (TargetInvocationException e) { throw e.InnerException; }
    }

    public static void Click(object owner, string name) { Call(owner, name + "_Click", null, EventArgs.Empty); }

    // Raises a control's event through the handler that the designer wired to it.
    public static void Raise(Control control, string onEvent) { Call(control, onEvent, EventArgs.Empty); }

    // Clicks Open Image and picks the file in the program's own dialog.
    public static void OpenImage(Form1 form, Bitmap image)
    {
        string path = Path.Combine(Path.GetTempPath(), "dbos_test.bmp");
        image.Save(path, ImageFormat.Bmp);
        using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
        {
            timer.Tick += (s, e) =>
            {
                var dialog = Get<OpenFileDialog>(form, "openFileDialog1");
                if (!Get<Form>(dialog, "form").Visible)
                    return;
                timer.Stop();
                Get<ComboBox>(dialog, "fileNameComboBox").Text = path;
                Get<Button>(dialog, "openSaveButton").PerformClick();
            };
            timer.Start();
            Click(form, "buttonOpenImage");
        }
    }

    public static Bitmap Image(int width, int height, params Color[] firstRow)
    {
        var image = new Bitmap(width, height, PixelFormat.Format24bppRgb);
        for (int y = 0; y < height; y++)
            for (int x = 0; x < width; x++)
                image.SetPixel(x, y, y == 0 && x < firstRow.Length ? firstRow[x] : Color.White);
        return image;
    }

    public static DBOSDevice StartDevice(byte model, uint id, string line)
    {
        var device = new DBOSDevice("127.0.0.1", model, id, line);
        new Thread(device.Run) { IsBackground = true }.Start();
        return device;
    }

    // What GetDevice leaves after the user chose the device at 127.0.0.1 in Form2.
    public static void Connected(Form1 form)
    {
        Set(form, "devMediaAddrNum", 1);
        Get<DBUDP>(form, "myDBUDP").ConnectionInit(0x0100007F);
    }

    public static object Last(ListBox list) { return list.Items[list.Items.Count - 1]; }
}
