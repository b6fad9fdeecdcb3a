/*
 * Reads a physical disk's serial number through WMI, hashes it with MD5 and writes the digest to
 * standard output as lowercase hex. If no serial is found, it reports to standard error and exits
 * with code 1.
 */
using System;
using System.Text;
using System.Management;
using System.Security.Cryptography;

namespace getHDSerial
{
    class Program
    {
        static void Main(string[] args)
        {
            string hd = null;

            //WMI操作类
            ManagementObjectSearcher wmi = new ManagementObjectSearcher("SELECT * FROM Win32_PhysicalMedia");
            foreach (ManagementObject item in wmi.Get())
            {
                // The null-conditional leaves hd null when a device has no SerialNumber value.
                // Trim strips surrounding whitespace before hashing.
                hd = item.GetPropertyValue("SerialNumber")?.ToString().Trim();
                // Only the first device with a serial number is used, so the digest depends on the
                // enumeration order.
                if (hd != null) break;

            }
            if (hd == null)
            {
                Console.Error.WriteLine("No disk serial number found");
                // Exiting here keeps a null string from reaching the hashing step.
                Environment.Exit(1);
            }
            //MD5操作类
            MD5CryptoServiceProvider md5Hasher = new MD5CryptoServiceProvider();
            //将指定字符串的每个字符编码为对应的ANSI字节，并返回字节数组
            byte[] hashedDataBytes = md5Hasher.ComputeHash(Encoding.Default.GetBytes(hd));
            
            //构造函数重新初始化 System.Text.StringBuilder 类的新实例
            StringBuilder hex = new StringBuilder();
            // MD5 yields 16 bytes, so the output is 32 hex characters. The x2 format pads each
            // byte, so 0x0a becomes "0a".
            for (int i = 0; i < hashedDataBytes.Length; i++)
            {
                hex.Append(hashedDataBytes[i].ToString("x2"));
            }
            // Write adds no newline after the digest.
            Console.Write(hex.ToString());
        }
    }
}
