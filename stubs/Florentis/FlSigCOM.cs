// Stand-in for the Wacom signature SDK's COM classes (Florentis.SigCtl, DynamicCapture, SigObj).
// The SDK and its signature pad are not installed on this machine, so creating its COM classes
// fails as it does on any computer without the SDK: "Class not registered".
using System;
using System.Runtime.InteropServices;

namespace Florentis
{
    public enum DynamicCaptureResult
    {
        DynCaptOK = 0,
        DynCaptCancel = 1,
        DynCaptPadError = 100,
        DynCaptError = 101,
        DynCaptIntegrityKeyInvalid = 102,
        DynCaptNotLicensed = 103,
        DynCaptAbort = 200
    }

    [Flags]
    public enum RBFlags
    {
        RenderOutputBase64 = 0x1,
        RenderOutputBinary = 0x2,
        RenderOutputPicture = 0x4,
        RenderOutputFilename = 0x8,
        RenderColor1BPP = 0x100,
        RenderColor24BPP = 0x200,
        RenderColor32BPP = 0x400,
        RenderBackgroundTransparent = 0x1000,
        RenderEncodeData = 0x400000
    }

    public interface ISigObj3
    {
        string SigText { get; set; }
        void set_ExtraData(string key, string value);
        object RenderBitmap(string outputFilename, int dimensionX, int dimensionY, string mimeType, float inkWidth, int inkColor, int backgroundColor, float paddingX, float paddingY, RBFlags flags);
    }

    public interface SigObj : ISigObj3
    {
    }

    public interface ISigCtl3
    {
        object Signature { get; set; }
        void SetProperty(string name, object value);
    }

    public interface SigCtl : ISigCtl3
    {
    }

    public interface IDynamicCapture3
    {
        DynamicCaptureResult Capture(SigCtl sigCtl, string who, string why, object extraData, object hash);
    }

    public interface DynamicCapture : IDynamicCapture3
    {
    }

    internal static class ClaseCOM
    {
        internal static COMException NoRegistrada(string clsid)
        {
            return new COMException("Retrieving the COM class factory for component with CLSID {" + clsid + "} failed due to the following error: 80040154 Class not registered (Exception from HRESULT: 0x80040154 (REGDB_E_CLASSNOTREG)).", unchecked((int)0x80040154));
        }
    }

    public class SigCtlClass : SigCtl
    {
        public SigCtlClass()
        {
            throw ClaseCOM.NoRegistrada("6E2F1B5B-FF00-4A9A-AF3B-0B3BB0E81D16");
        }

        public object Signature { get; set; }

        public void SetProperty(string name, object value)
        {
        }
    }

    public class DynamicCaptureClass : DynamicCapture
    {
        public DynamicCaptureClass()
        {
            throw ClaseCOM.NoRegistrada("B4AE9C66-1C33-48E5-8E2A-3C28F4D5C4F1");
        }

        /// <summary>
        /// No instance can be obtained through the constructor, since it always throws. If one were
        /// obtained, Capture returns DynCaptPadError at once without showing anything. The SDK
        /// opens its capture window and waits for the signature from the pad.
        /// </summary>
        public DynamicCaptureResult Capture(SigCtl sigCtl, string who, string why, object extraData, object hash)
        {
            return DynamicCaptureResult.DynCaptPadError;
        }
    }
}
