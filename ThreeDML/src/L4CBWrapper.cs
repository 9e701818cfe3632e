/*
 * Wraps a native licensing library. The constructor fills a 32-entry random array and passes a
 * copy to one of two native init functions, chosen by process name. It then judges validity by
 * comparing the first 11 entries of the copy and the original. A static flag allows only one live
 * instance; Dispose closes the native side and clears that flag.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Linq;
using System.Security.Cryptography;

namespace ThreeDML
{
    public class L4CBWrapper : IDisposable
    {
        public static class NativeMethods
        {
            [DllImport("3DML.L4CB.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
            public static extern void Init(int[] token, Action callback);

            [DllImport("3DML.L4CB.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
            public static extern void InitTE(int[] token, Action callback);

            [DllImport("3DML.L4CB.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
            public static extern void Close();
        }

        private static bool CallbackInstalled { get; set; }
        public bool Valid { get; private set; }

        /// <summary>
        /// Throws LicenseException code 3 while another instance is still undisposed.
        /// </summary>
        public L4CBWrapper(Action licenseErrorCallback = null)
        {
            if (L4CBWrapper.CallbackInstalled)
            {
                // You are trying to create this with a different callback from the first one that sets it.
                throw new LicenseException(3);
            }
            // Passed to native code so that a reported license error first clears Valid, then
            // calls the caller's action if one was given.
            Action licenseerror = () =>
                {
                    Valid = false;
                    licenseErrorCallback?.Invoke();
                };

            int[] request;
            using (var rng = new RNGCryptoServiceProvider())
            {
                byte[] bytes = new byte[4];
                request = Enumerable.Repeat(0, 32).Select(i =>
                    {
                        rng.GetBytes(bytes);
                        // Masking with int.MaxValue clears the sign bit, so each entry lies in
                        // 0..int.MaxValue.
                        return BitConverter.ToInt32(bytes, 0) & int.MaxValue;
                    }).ToArray();
            }

            // Native init receives this copy and may rewrite it, while request keeps the original
            // values for the comparison below.
            int[] token = (int[])request.Clone();

            string name = Process.GetCurrentProcess().ProcessName.ToLowerInvariant();

            if (name == "citybuilder" || name == "osgb2collada")
                NativeMethods.Init(token, licenseerror);
            else
                NativeMethods.InitTE(token, licenseerror);

            // Each of the first 11 pairs is cut to its low byte, XORed, and the results summed;
            // valid only when the total is exactly 1, e.g. ten equal pairs plus one pair differing
            // by 1.
            bool result = token.Take(11).Select((c, i) => (byte)c ^ (byte)request[i]).Sum() == 1;

            // Set after init, so any later constructor throws until Dispose runs.
            CallbackInstalled = true;
            Valid = result;
        }

        public void Dispose()
        {
            NativeMethods.Close();
            Valid = false;
            // Clearing the flag lets a later constructor run instead of throwing.
            L4CBWrapper.CallbackInstalled = false;
        }

        static void Sample()
        {
            int[] tkn;
            using (var rng = new RNGCryptoServiceProvider())
            {
                byte[] bytes = new byte[4];
                tkn = Enumerable.Repeat(0, 32).Select(i =>
                    {
                        rng.GetBytes(bytes);
                        return BitConverter.ToInt32(bytes, 0) & int.MaxValue;
                    }).ToArray();
            }

            int[] tkn2 = (int[])tkn.Clone();

            string name = Process.GetCurrentProcess().ProcessName.ToLowerInvariant();

            if (name == "citybuilder" || name == "osgb2collada" )
                NativeMethods.Init(tkn2, null);
            else
                NativeMethods.InitTE(tkn2, null);

            // Same check as the constructor, but here failure throws LicenseException with code 0,
            // and no error callback is passed.
            bool valid = tkn.Take(11).Select((c, i) => (byte)c ^ (byte)tkn2[i]).Sum() == 1;

            if (!valid)
                throw new LicenseException(0);
        }
    }
}
