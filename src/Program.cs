/*
 * Prints two lines around an attempt to start netstat under the account given by the first two
 * command-line arguments, then waits for Enter. RunAs prints Win32Exception launch failures
 * itself, while other exceptions reach Main's catch.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Security;

namespace ConsoleApplicationTest
{
    class Program
    {
        static void Main(string[] args)
        {
            Console.WriteLine("Hello World");
            try
            {
                // With fewer than two arguments, indexing args throws IndexOutOfRangeException, so
                // only "Error" is printed.
                RunAs(@"c:\windows\system32\netstat.exe", args[0],args[1]);
            }
            catch {
                Console.WriteLine("Error");
            }
            Console.WriteLine("World");

            Console.ReadLine();
        }
        static SecureString MakeSecureString(string text)
        {
            SecureString secure = new SecureString();
            // Copies one character at a time because SecureString has no constructor taking a
            // plain string.
            foreach (char c in text)
            {
                secure.AppendChar(c);
            }
            return secure;
        }
        public static void RunAs(string path,string username,string password)
        {
            try
            {
                ProcessStartInfo startInfo = new ProcessStartInfo(path);
                startInfo.UserName = username;
                startInfo.Password = MakeSecureString(password);
                startInfo.WorkingDirectory = @"C:\Windows\System32";
                // Setting UserName and Password requires UseShellExecute to be false.
                startInfo.UseShellExecute = false;
                Process.Start(startInfo);
            }
            catch (Win32Exception e)
            {
                Console.WriteLine(e);
            }
        }
    }
}
