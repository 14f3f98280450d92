using Microsoft.Win32;
using System;

namespace ClickOnceDownloadEnabler
{
    class Program
    {
        static void Main(string[] args)
        {
            try
            {
                // CreateSubKey opens the key writable, creating it if missing; writing under
                // LocalMachine needs administrator rights, otherwise the exception is reported
                // below.
                RegistryKey subkey = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\MICROSOFT\.NETFramework\Security\TrustManager\PromptingLevel");
                Console.WriteLine("Updating Clickonce PromptingLevel value");
                SetValue(subkey, "MyComputer", "Enabled");
                SetValue(subkey, "LocalIntranet", "Enabled");
                SetValue(subkey, "Internet", "AuthenticodeRequired");
                SetValue(subkey, "TrustedSites", "Enabled");
                SetValue(subkey, "UntrustedSites", "Disabled");
                subkey.Close();
            }
            catch (Exception exception)
            {
                Console.Error.WriteLine(exception.Message);
            }
        }

        private static void SetValue(RegistryKey key, string name, string value)
        {
            // Each value catches its own errors, so one failed zone does not stop the remaining
            // zones.
            try
            {
                // When the value is absent, the new value is passed as the default, so the printed
                // old value equals the new one.
                string oldValue = key.GetValue(name, value).ToString();
                Console.WriteLine($"{name} : {oldValue} -> {value}");
                key.SetValue(name, value);
            }
            catch (Exception exception)
            {
                Console.Error.WriteLine(exception.Message);
            }
        }
    }
}
