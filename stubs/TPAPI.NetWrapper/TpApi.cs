// Stand-in for the device API (the .NET wrapper of the live-scan driver), which no registry
// serves and whose device is not here. It holds only the members that MainForm calls. The
// attached devices are read from the text file named by TPAPI_DEVICES, one a line:
// device name;model;serial number;link type;firmware version
using System;
using System.IO;
using System.Text;

namespace TPAPI.NetWrapper
{
    public enum TpErrors
    {
        TP_ERROR_NONE = 0,
        TP_ERROR_NODEVICE = 1
    }

    public enum TpApiError
    {
        TP_ERROR_NONE = 0,
        TP_ERROR_NODEVICE = 1,
        TP_ERROR_BADPARAM = 2
    }

    public class TpApi
    {
        public struct s_regDevInfo
        {
            public char[] device_name;
            public char[] assy_model;
            public char[] assy_sn;
            public uint libType;
        }

        TpApiDevice[] listed = new TpApiDevice[0];

        public TpApiError TpApi_InitializeApi()
        {
            return TpApiError.TP_ERROR_NONE;
        }

        public TpApiError TpApi_GetDeviceList(ref uint count, ref TpApiDevice[] devices)
        {
            string file = Environment.GetEnvironmentVariable("TPAPI_DEVICES");
            uint found = 0;
            if (file != null && File.Exists(file))
            {
                foreach (string line in File.ReadAllLines(file))
                {
                    string[] f = line.Split(';');
                    if (f.Length < 5 || found >= count) continue;
                    devices[found++] = new TpApiDevice(f[0], f[1], f[2], uint.Parse(f[3]), f[4]);
                }
            }
            count = found;
            listed = devices;
            return TpApiError.TP_ERROR_NONE;
        }

        // Terminating the API closes every device it listed.
        public TpApiError TpApi_TerminateAPI()
        {
            foreach (TpApiDevice dev in listed)
            {
                if (dev != null) dev.CloseDevice();
            }
            return TpApiError.TP_ERROR_NONE;
        }

        // A zero-terminated character buffer, as the driver fills them.
        internal static char[] Buffer(string s)
        {
            return (s + "\0").ToCharArray();
        }
    }

    public class TpApiDevice
    {
        public struct s_devInfo
        {
            public char[] assy_model;
            public char[] sw_version;
        }

        public enum eScnDataType
        {
            TP_SCANDATAIMAGE_IDX
        }

        TpApi.s_regDevInfo regInfo;
        string model;
        string version;
        byte[] image;
        bool open;

        internal TpApiDevice(string name, string model, string serial, uint link, string version)
        {
            regInfo.device_name = TpApi.Buffer(name);
            regInfo.assy_model = TpApi.Buffer(model);
            regInfo.assy_sn = TpApi.Buffer(serial);
            regInfo.libType = link;
            this.model = model;
            this.version = version;
        }

        public TpApi.s_regDevInfo GetRegDevInfo()
        {
            return regInfo;
        }

        public TpApiError OpenDevice()
        {
            open = true;
            return TpApiError.TP_ERROR_NONE;
        }

        public TpApiError CloseDevice()
        {
            open = false;
            return TpApiError.TP_ERROR_NONE;
        }

        public bool DeviceConnected()
        {
            return open;
        }

        public TpApiError GetDeviceInfo(ref s_devInfo info)
        {
            info.assy_model = TpApi.Buffer(model);
            info.sw_version = TpApi.Buffer(version);
            return TpApiError.TP_ERROR_NONE;
        }

        public TpApiError SendBulkData(eScnDataType type, ref byte[] data)
        {
            if (data == null || data.Length == 0) return TpApiError.TP_ERROR_BADPARAM;
            image = data;
            return TpApiError.TP_ERROR_NONE;
        }

        // The kept image takes effect: its first line of text is the version the device now runs.
        public TpApiError ResetDevice()
        {
            if (image != null)
            {
                version = Encoding.ASCII.GetString(image).Split('\r', '\n')[0];
                image = null;
            }
            return TpApiError.TP_ERROR_NONE;
        }
    }
}
