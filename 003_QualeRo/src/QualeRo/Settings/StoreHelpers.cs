using System;
using System.IO;
using System.Security.Cryptography;
using System.Linq;
using System.Threading;

namespace QualeRo.Settings
{
    internal class StoreHelpers
    {
        /// <summary>
        /// Loads a file and deserializes the file contents calling the given action with the deserialized object.
        /// </summary>
        /// <param name="name">The name of the file to load into the value.</param>
        /// <param name="keyArray">The 48 byte array to use as a crypto key and IV.</param>
        /// <param name="deserializationMethod">The callback to deserialize the file stream into the object.</param>
        /// <param name="defaultConstructor">The callback to set any default values if the load fails</param>
        internal static bool Load(string name, byte[] keyArray, Action<CryptoStream> deserializationMethod, Action defaultConstructor)
        {
            var fileName = MakeFilename(name);
            using (var mutex = LockStoreMutex(fileName, out var hasHandle))
			{
		        try
		        {
	                if (File.Exists(fileName))
	                {
	                    using (var fs = File.OpenRead(fileName))
	                    {
	                        using (var inputMemoryStream = new MemoryStream())
	                        {
	                            fs.CopyTo(inputMemoryStream);
	                            var protectedData = inputMemoryStream.ToArray();
	                            try
	                            {
	                                protectedData = ProtectedData.Unprotect(protectedData, null, DataProtectionScope.CurrentUser);
	                            }
	                            catch (CryptographicException)
	                            {
	                                // task not performed
	                            }
	                            finally
	                            {
	                                using (var memoryStream = new MemoryStream(protectedData))
	                                {
	                                    // Create a new Aes object
	                                    // with the specified key and IV.
	                                    using (var aes = Aes.Create())
	                                    {
	                                        aes.Key = keyArray.Take(32).ToArray();
	                                        aes.IV = keyArray.Skip(32).ToArray();

	                                        // Create a decryptor to perform the stream transform.
	                                        var decryptor = aes.CreateDecryptor(aes.Key, aes.IV);

	                                        using (var cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
	                                        {
	                                            deserializationMethod(cryptoStream);
	                                        }
	                                        // ReSharper disable once AccessToDisposedClosure
	                                        fs.Close();
	                                    }
	                                }
	                            }
	                        }
	                    }
	                }
	
	                return true;
		        }
		        catch
		        {
	                // Something went wrong, just get rid of the file and we'll just use the default data
	                try
	                {
	                    if (File.Exists(fileName))
	                    {
	                        File.Delete(fileName);
	                    }
	
	                    defaultConstructor();
	                }
	                catch
	                {
	                    return false;
	                }
		        }
		        finally
		        {
	                if (hasHandle)
			        {
			            mutex.ReleaseMutex();
			        }
			    }
			}
			
            return true;
        }

	    private static Mutex LockStoreMutex(string filename, out bool hasHandle)
	    {
	        var storeLock = $@"Local\GC{filename.Replace(Path.DirectorySeparatorChar, '_').Replace(':', '_')}";
	        hasHandle = false;
	        var mutex = new Mutex(false, storeLock, out _);
	
	        try
	        {
	            hasHandle = mutex.WaitOne(Timeout.Infinite, false);
	        }
	        catch (AbandonedMutexException) 
	        {
	            // abandondedmutex exceptions mean we've been given ownership already
	            hasHandle = true;
	        }
	
	        return mutex;
	    }

	    /// <summary>
        /// Saves the data in storagePath.
        /// </summary>
        /// <param name="name">The name of the file to save.</param>
        /// <param name="keyArray">The 48 byte array to use as a crypto key and IV.</param>
        /// <param name="serializationMethod">The callback that serializes the option object(s) to save to storagePath.</param>
        internal static void Save(string name, byte []keyArray, Action<CryptoStream> serializationMethod)
        {
            var fileName = MakeFilename(name);
            
	        using (var mutex = LockStoreMutex(fileName, out var ownsMutex))
			{
	            var success = false;
	            try
	            {
	                if (!Directory.Exists(SettingsDir))
	                {
	                    Directory.CreateDirectory(SettingsDir);
	                }
	
	                if (File.Exists(fileName))
	                {
	                    File.Delete(fileName);
	                }
	
	                // Create a new Aes object
	                // with the specified key and IV.
	                using (var aes = Aes.Create())
	                {
	                    aes.Key = keyArray.Take(32).ToArray();
	                    aes.IV = keyArray.Skip(32).ToArray();
	
	                    // Create an encryptor to perform the stream transform.
	                    var encryptor = aes.CreateEncryptor(aes.Key, aes.IV);
	
	                    // Create the streams used for encryption.
	                    using (var inputMemoryStream = new MemoryStream())
	                    {
	                        using (var cryptoStream = new CryptoStream(inputMemoryStream, encryptor, CryptoStreamMode.Write))
	                        {
	                            // open the file for serialization
	                            serializationMethod(cryptoStream);
	                            if (!cryptoStream.HasFlushedFinalBlock)
	                            {
	                                cryptoStream.FlushFinalBlock();
	                            }
	
	                            var protectedData = ProtectedData.Protect(inputMemoryStream.ToArray(), null, DataProtectionScope.CurrentUser);
	
	                            using (var fs = File.Create(fileName))
	                            {
	                                fs.Write(protectedData, 0, protectedData.Length);
	                                fs.Close();
	                            }
	                        }
	                    }
	                    success = true;
	                }
	            }
	            catch
	            {
	                
	                if(!success && File.Exists(fileName))
	                {
	                    File.Delete(fileName);
	                }

	            }
	            finally
	            {
		            if (ownsMutex)
			        {
			            mutex.ReleaseMutex();
			        }
		        }
	        }
        }

        internal static void DeleteSettingsDir()
        {
            if (Directory.Exists(SettingsDir))
            {
                Directory.Delete(SettingsDir,true);
            }
        }

        internal static string SettingsDir
        {
            get
            {
                var env = Environment.GetEnvironmentVariable("QUALERO_DIRECTORY");
                if (!string.IsNullOrWhiteSpace(env) && Directory.Exists(env))
                {
                    return env;
                }

                return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Ixritra"), "QualeRo Settings");
            }
        }

        internal static string PublicSettingsDir
        {
            get
            {
                var env = Environment.GetEnvironmentVariable("IXRITRA_LICENSE_DIR");
                if (!string.IsNullOrWhiteSpace(env) && Directory.Exists(env))
                {
                    return env;
                }

                return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Ixritra"), "QualeRo Settings");
            }
        }

        internal static string PublicDocumentsDir
        {

            get
            {
                var env = Environment.GetEnvironmentVariable("QUALERO_SHARED_DIRECTORY");
                if (!string.IsNullOrWhiteSpace(env) && Directory.Exists(env))
                {
                    return env;
                }

                return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), "Ixritra"), "QualeRo Settings");
            }
        }


	    private static string MakeFilename(string name)
        {
            return Path.Combine(SettingsDir, $"{name}.store");
        }

	    internal static string CacheDefaultPublishPath
	    {
		    get
		    {
			    var dir = Path.GetTempPath() + @"garsavia\publish";
			    if (!Directory.Exists(dir)) { Directory.CreateDirectory(dir); }
			    return dir;
		    }
	    }
	    
	    internal static string CacheDefaultDownloadPath
	    {
		    get
		    {
			    var dir = Path.GetTempPath() + @"garsavia\download";
			    if (!Directory.Exists(dir)) { Directory.CreateDirectory(dir); }
			    return dir;
		    }
	    }
    }
}
