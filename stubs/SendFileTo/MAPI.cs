// Stand-in for SendFileTo.MAPI: opens the mail client's compose window with files attached,
// through Simple MAPI (MAPISendMail in MAPI32.DLL). Windows only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace SendFileTo
{
    public class MAPI
    {
        private const int MAPI_LOGON_UI = 0x1;
        private const int MAPI_DIALOG = 0x8;

        private readonly List<string> _attachments = new List<string>();

        public void AddAttachment(string path)
        {
            _attachments.Add(path);
        }

        public int SendMailPopup(string subject, string body)
        {
            MapiMessage message = new MapiMessage { subject = subject, noteText = body };
            int size = Marshal.SizeOf(typeof(MapiFileDesc));
            message.files = Marshal.AllocHGlobal(size * _attachments.Count);
            message.fileCount = _attachments.Count;
            try
            {
                for (int i = 0; i < _attachments.Count; i++)
                {
                    MapiFileDesc file = new MapiFileDesc { position = -1, path = _attachments[i], name = Path.GetFileName(_attachments[i]) };
                    Marshal.StructureToPtr(file, message.files + i * size, false);
                }
                return MAPISendMail(IntPtr.Zero, IntPtr.Zero, message, MAPI_LOGON_UI | MAPI_DIALOG, 0);
            }
            finally
            {
                for (int i = 0; i < _attachments.Count; i++) Marshal.DestroyStructure(message.files + i * size, typeof(MapiFileDesc));
                Marshal.FreeHGlobal(message.files);
            }
        }

        [DllImport("MAPI32.DLL")]
        private static extern int MAPISendMail(IntPtr session, IntPtr hwnd, MapiMessage message, int flags, int reserved);

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class MapiMessage
        {
            public int reserved;
            public string subject;
            public string noteText;
            public string messageType;
            public string dateReceived;
            public string conversationID;
            public int flags;
            public IntPtr originator;
            public int recipCount;
            public IntPtr recips;
            public int fileCount;
            public IntPtr files;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class MapiFileDesc
        {
            public int reserved;
            public int flags;
            public int position;
            public string path;
            public string name;
            public IntPtr type;
        }
    }
}
