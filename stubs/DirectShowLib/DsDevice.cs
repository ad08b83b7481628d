// Stand-in for DirectShowLib (the DirectShow device list). There is no DirectShow here, so it
// lists no devices; a device is only its moniker, name and path.
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace DirectShowLib
{
    public class DsDevice
    {
        public DsDevice(IMoniker mon)
        {
            Mon = mon;
            Name = "";
            DevicePath = "";
        }

        public IMoniker Mon { get; private set; }

        public string Name { get; private set; }

        public string DevicePath { get; private set; }

        public static DsDevice[] GetDevicesOfCat(Guid filterCategory)
        {
            return new DsDevice[0];
        }
    }

    public static class FilterCategory
    {
        public static readonly Guid VideoInputDevice = new Guid("860BB310-5D01-11d0-BD3B-00A0C911CE86");
        public static readonly Guid AudioInputDevice = new Guid("33D9A762-90C8-11d0-BD43-00A0C911CE86");
    }

    [ComImport, Guid("55272A00-42CB-11CE-8135-00AA004BB851"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPropertyBag
    {
        [PreserveSig]
        int Read([In, MarshalAs(UnmanagedType.LPWStr)] string propName, [Out, MarshalAs(UnmanagedType.Struct)] out object var, [In, MarshalAs(UnmanagedType.IUnknown)] object errorLog);
    }
}
