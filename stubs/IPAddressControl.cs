// Stand-in for the outside IPAddressControlLib address box, which no package registry serves:
// a text box for a dotted IPv4 address, with only the member IPConfigForm calls.
using System;
using System.Windows.Forms;

namespace IPAddressControlLib
{
    public class IPAddressControl : TextBox
    {
        /// <summary>
        /// The four octets of the address in the box; throws FormatException when the text is
        /// not a dotted address of four numbers from 0 to 255.
        /// </summary>
        public byte[] GetAddressBytes()
        {
            string[] parts = Text.Trim().Split('.');
            if (parts.Length != 4)
                throw new FormatException("'" + Text + "' is not an IP address");
            byte[] octets = new byte[4];
            for (int i = 0; i < 4; i++)
                octets[i] = byte.Parse(parts[i]);
            return octets;
        }
    }
}
