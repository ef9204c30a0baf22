// Stand-in for the fingerprint reader's control, which can't be had here. The reader counts as
// connected while the environment variable SIGIDP_BMP names an existing BMP file, and a capture
// hands back that file's bytes. The capture window's position has no effect.
using System;
using System.IO;

namespace SigIDpActiveX
{
    public class SigIDp
    {
        private readonly string _bmpPath = Environment.GetEnvironmentVariable("SIGIDP_BMP");

        public bool ConnectQuery() => !string.IsNullOrEmpty(_bmpPath) && File.Exists(_bmpPath);

        public object GetBmpBufferBytes() => ConnectQuery() ? File.ReadAllBytes(_bmpPath) : new byte[0];

        public void SetWindowPosMode(int mode)
        {
        }

        public void SetWindowPos(int x, int y)
        {
        }
    }
}
