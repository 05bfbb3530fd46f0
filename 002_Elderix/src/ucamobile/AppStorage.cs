/*
 * Works out a per-user storage root from the company and product names of the running assembly,
 * then maps relative names onto it, so each file and directory helper works on paths under the
 * roaming application-data folder. The static constructor fills the three path fields once.
 * CheckStoragePath then moves an older layout from the local application-data folder into the
 * roaming root and creates the cache and settings folders. CopyToDefault moves the browser cache
 * into its "Default" subfolder. Settings are written and read as DPAPI-protected files by saveText
 * and loadText, which build on openFile and fileExists. If initialisation fails, the paths stay
 * null and the helpers that combine them throw ArgumentNullException, which most of them catch.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;

namespace ucamobile
{
    public static class AppStorage
    {
        /// <summary>
        /// All three are set together by InitAppStorage and reset to null together when it fails.
        /// </summary>
        private static string _appDataPath = null;
        private static string _appDataDirectory = null;
        private static string _localAppDataDirectory = null;

        /// <summary>
        /// Set only by CopyToDefault, which recomputes all three on each run.
        /// </summary>
        private static string LocalStorageOldCachePath = null;
        private static string LocalStorage129CachePath = null;
        private static string LocalStorage129CacheLocalStorage = null;


        /// <summary>
        /// Folder names relative to the roaming root: cache root, settings and log. The "Default"
        /// and "Local Storage" names are the subfolders CopyToDefault checks under the cache root.
        /// </summary>
        private const string CEF_CACHE_DIRECTORY = "c";
        private const string CEF_CACHE_DEFAULT_DIRECTORY = "Default";
        private const string CEF_CACHE_LOCAL_STORAGE = "Local Storage";
        private const string SETTINGS_DIRECTORY = "d";
        private const string LOG_DIRECTORY = "log";

        // define all base dirs which need to be created
        private static readonly String[] DEFAULT_DIRECTORIES =
        {
            CEF_CACHE_DIRECTORY,
            SETTINGS_DIRECTORY
        };

        /// <summary>
        /// Runs once, before the first use of any member, so every helper has its paths without an
        /// explicit setup call.
        /// </summary>
        static AppStorage()
        {
            InitAppStorage();
        }


        /// <summary>
        /// Gets the application data directory.
        /// </summary>
        /// <value>The application data directory.</value>
        public static string AppDataDirectory
        {
            get
            {
                return _appDataDirectory;
            }
        }

        /// <summary>
        /// Gets the local application data directory.
        /// </summary>
        /// <value>The local application data directory.</value>
        public static string LocalAppDataDirectory
        {
            get
            {
                return _localAppDataDirectory;
            }
        }


        /// <summary>
        /// Gets or sets the application data path as "[Company]/[Product]".
        /// </summary>
        /// <value>The application data path.</value>
        internal static string AppDataPath
        {
            get
            {
                return _appDataPath;
            }

            // Setting this changes only the relative part. AppDataDirectory and
            // LocalAppDataDirectory are computed once at start-up and do not follow it.
            set
            {
                _appDataPath = value;
            }
        }

        /// <summary>
        /// Initializes the default application storage structure.
        /// </summary>
        private static void InitAppStorage()
        {
            try
            {
                // Company and product come from the version resource of the executing assembly. If
                // either is null, Path.Combine throws ArgumentNullException, and the catch below
                // leaves every path null.
                FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
                string companyName = fileVersionInfo.CompanyName;
                string productName = fileVersionInfo.ProductName;
                string productVersion = fileVersionInfo.ProductVersion;

                AppDataPath = System.IO.Path.Combine(companyName, productName);
                // Example: company "A" and product "B" give "<ApplicationData>\A\B" for roaming
                // data. Below, the same suffix is placed under the local application-data folder.
                _appDataDirectory = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), AppDataPath);
                if (_appDataDirectory == null || _appDataPath == null)
                {
                    throw new Exception("Could not create app data directory");
                }
                _localAppDataDirectory = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), AppDataPath);
            }
            catch (Exception e)
            {
                // Resetting all three keeps the state consistent: callers see either the full set
                // of paths or none of them, never a roaming path without a local one.
                _appDataPath = null;
                _appDataDirectory = null;
                _localAppDataDirectory = null;
            }
        }


        #region dir managment

        /// <summary>
        /// Joins the components, appends them to the roaming root and normalises the result with
        /// GetFullPath, so ".." segments are resolved. Example: path("d", "x") yields
        /// "&lt;root&gt;\d\x". A rooted component makes Path.Combine drop everything before it.
        /// Throws ArgumentNullException while the root is null.
        /// </summary>
        public static string path(params string[] pathComponents)
        {
            return System.IO.Path.GetFullPath(System.IO.Path.Combine(AppDataDirectory, System.IO.Path.Combine(pathComponents)));
        }

        /// <summary>
        /// These three return the combined path without normalising it and without creating the
        /// folder. CheckStoragePath creates only the cache and settings folders.
        /// </summary>
        public static string getCacheDir()
        {
            return System.IO.Path.Combine(AppDataDirectory, CEF_CACHE_DIRECTORY);
        }

        public static string getLogDir()
        {
            return System.IO.Path.Combine(AppDataDirectory, LOG_DIRECTORY);
        }

        public static string getSettingsDir()
        {
            return System.IO.Path.Combine(AppDataDirectory, SETTINGS_DIRECTORY);
        }


        // create dir - relative dirname
        public static void createDirectory(string dirname)
        {
            // CreateDirectory also creates missing parent folders, and does nothing if the folder
            // already exists.
            System.IO.Directory.CreateDirectory(path(dirname));
        }

        // remove dir - relative path dirname
        public static void removeDirectory(String dirname, bool recursive = false)
        {
            String path = AppStorage.path(dirname);
            try
            {
                if (System.IO.Directory.Exists(path))
                {
                    System.IO.Directory.Delete(path, recursive);
                }
            }
            catch (System.IO.IOException e)
            {
                // An IOException is swallowed only for recursive deletes. A non-recursive delete
                // of a non-empty folder rethrows it to the caller. Other exception types always
                // propagate.
                if (!recursive)
                {
                    throw;
                }
            }
        }
        #endregion


        public static FileStream openFile(String filename, FileMode mode = FileMode.Append, FileAccess access = FileAccess.ReadWrite, FileShare share = FileShare.Read)
        {
            FileStream file = null;
            // FileMode.Append is valid only with write-only access, so the requested access is
            // overridden to keep File.Open from throwing ArgumentException.
            if (mode == FileMode.Append)
            {
                access = FileAccess.Write;
            }
            try
            {
                // path() runs inside the try, so a null root ends up in the ArgumentNullException
                // branch.
                file = System.IO.File.Open(path(filename), mode, access, share);
            }
            catch (ArgumentNullException e)
            {
                Logger.e("AppStorage", "getFile: msg=" + e.Message);
            }
            catch (ArgumentException e)
            {
                Logger.e("AppStorage", "getFile: msg=" + e.Message);
            }
            catch (System.IO.IsolatedStorage.IsolatedStorageException e)
            {
                Logger.e("AppStorage", "getFile: msg=" + e.Message);
            }
            catch (System.IO.DirectoryNotFoundException e)
            {
                Logger.e("AppStorage", "getFile: msg=" + e.Message);
            }
            catch (System.ObjectDisposedException e)
            {
                Logger.e("AppStorage", "getFile: msg=" + e.Message);
            }
            catch (System.IO.FileNotFoundException e)
            {
                Logger.e("AppStorage", "getFile: msg=" + e.Message);
            }
            catch (Exception e)
            {
                Logger.e("AppStorage", "getFile: msg=" + e.Message);
            }
            // Null whenever opening failed. The error is already logged, so callers must check for
            // null before using the stream.
            return file;
        }

        public static bool fileExists(string filepath)
        {
            bool exists = false;
            try
            {
                // File.Exists returns false rather than throwing. The try guards path(), which can
                // throw on a null root or invalid characters.
                exists = System.IO.File.Exists(path(filepath));
            }
            catch (Exception e)
            {
            }
            return exists;
        }

        public static void moveFile(string oldPath, string newPath)
        {
            try
            {
                // Any failure, such as an existing destination or a missing source, is ignored
                // silently. Callers get no sign that the move did not happen.
                System.IO.File.Move(path(oldPath), path(newPath));
            }
            catch (Exception e)
            {
                //nothing to do here...
            }
        }

        public static void copyFile(string oldPath, string newPath)
        {
            try
            {
                // The two-argument File.Copy does not overwrite, so copying onto an existing file
                // throws and is ignored here.
                System.IO.File.Copy(path(oldPath), path(newPath));
            }
            catch (Exception e)
            {
                //nothing to do here...
            }
        }

        public static bool removeFile(string filepath)
        {
            // Starts true so that a missing file counts as success. Only an exception from path()
            // or Delete returns false.
            bool success = true;
            try
            {
                string fullpath = path(filepath);
                if (System.IO.File.Exists(fullpath))
                {
                    System.IO.File.Delete(fullpath);
                }
            }
            catch (Exception e)
            {
                success = false;
            }
            return success;
        }


        // Security node: ProtectedData is NOT to protect from any user on this computer...
        // Used for protecting the MiTeam username and password
        public static void saveText(string setting, string data)
        {
            // The text is UTF-8 encoded before protection, matching the decoding at the end of
            // loadText.
            byte[] clearBytes = Encoding.UTF8.GetBytes(data);
            byte[] cleanser;
            string filepath = Path.Combine(SETTINGS_DIRECTORY, setting);
            // The setting name is one of the protector's purposes, so data saved under one setting
            // cannot be unprotected under another name. loadText builds its protector from exactly
            // the same three strings.
            DpapiDataProtector protect = new DpapiDataProtector("package", "Settings", setting);
            cleanser = protect.Protect(clearBytes);

            // FileMode.Create truncates any previous value. The settings folder must already
            // exist, and CheckStoragePath creates it.
            using (FileStream fs = openFile(filepath, FileMode.Create))
            {
                fs.Write(cleanser, 0, cleanser.Length);
            }
        }

        public static string loadText(string setting)
        {
            byte[] clearBytes = new byte[0];
            byte[] cleanser;
            string filepath = Path.Combine(SETTINGS_DIRECTORY, setting);
            try
            {
                if (fileExists(filepath))
                {
                    using (FileStream fs = openFile(filepath, FileMode.Open))
                    {
                        cleanser = new byte[fs.Length];
                        fs.Read(cleanser, 0, cleanser.Length);
                    }

                    DpapiDataProtector unprotect = new DpapiDataProtector("package", "Settings", setting);
                    // Unprotect throws CryptographicException when the data was protected with
                    // different purposes or has been altered. That exception is caught below and
                    // turned into "".
                    clearBytes = unprotect.Unprotect(cleanser);
                }
                else
                {
                    // A missing file decodes to an empty string, the same result as a failed read
                    // or decryption, so callers cannot tell these cases apart.
                    cleanser = new byte[0];
                    clearBytes = new byte[0];
                }
            }
            catch (CryptographicException c)
            {
                Logger.e("AppStorage", "loadText(" + setting + ") CryptographicException: " + c.Message);
                return "";
            }
            catch (Exception e)
            {
                Logger.e("AppStorage", "loadText(" + setting + ") Exception: " + e.Message);
                return "";
            }
            return Encoding.UTF8.GetString(clearBytes);
        }

        internal static void CheckStoragePath()
        {
            try
            {
                // Migration runs only when settings exist in the local folder but not yet under
                // the roaming root. Once the roaming settings folder exists, this branch never
                // runs again.
                if (Directory.Exists(Path.Combine(LocalAppDataDirectory, SETTINGS_DIRECTORY))
                && !Directory.Exists(getSettingsDir()))
                {
                    foreach (string dir in DEFAULT_DIRECTORIES)
                    {
                        try
                        {
                            // LocalApplicationData (or AppData\[Company]\[Product]
                            string sourcePath = Path.Combine(LocalAppDataDirectory, dir);
                            // Directory.Move needs a target that does not exist yet, which is why
                            // migration comes before the folders are created below. A failure for
                            // one folder is logged and the next one is still tried.
                            string targetPath = Path.Combine(AppDataDirectory, dir);
                            if (System.IO.Directory.Exists(sourcePath))
                            {
                                // move data to new location
                                // this also means settings, cache, log get moved
                                System.IO.Directory.Move(sourcePath, targetPath);
                            }
                        }
                        catch (Exception e)
                        {
                            Logger.e("AppStorage", "could not move dir:" + dir);
                        }
                    }
                }

                // Creates the roaming root and then each default folder. CreateDirectory ignores
                // paths that already exist, so this can run on every call.
                System.IO.Directory.CreateDirectory(AppDataDirectory);
                foreach (string dir in DEFAULT_DIRECTORIES)
                {
                    createDirectory(dir);
                }
            }
            catch (Exception e)
            {
                Logger.e("AppStorage", "CheckStoragePath exception:" + e.Message);
            }
        }

        // This is for CefSharp 129 in official branch 8
        internal static void CopyToDefault()
        {
            try
            {
                LocalStorageOldCachePath = Path.Combine(AppDataDirectory, CEF_CACHE_DIRECTORY);
                LocalStorage129CachePath = Path.Combine(AppDataDirectory, CEF_CACHE_DIRECTORY, CEF_CACHE_DEFAULT_DIRECTORY);
                LocalStorage129CacheLocalStorage = Path.Combine(AppDataDirectory, CEF_CACHE_DIRECTORY, CEF_CACHE_DEFAULT_DIRECTORY, CEF_CACHE_LOCAL_STORAGE);

                // Migration is skipped only when both "Default" and "Default\Local Storage"
                // already exist. If either is missing, the whole cache root is moved into
                // "Default".
                if (!Directory.Exists(LocalStorage129CachePath) ||
                    !Directory.Exists(LocalStorage129CacheLocalStorage))
                {
                    Logger.d("AppStorage-CopyToDefault", "Cefsharp Cache migration started...");
                    // A false result stops here without deleting anything. That includes a missing
                    // cache root, as on a fresh install, and any move error.
                    if (CopyDirectory(LocalStorageOldCachePath, LocalStorage129CachePath, true))
                    {
                        Logger.d("AppStorage-CopyToDefault", "Cache copied and old cached deleting");
                        // Only delete the folders and files, not the new Cache "Default" directory

                        DirectoryInfo dir = new DirectoryInfo(LocalStorageOldCachePath);

                        // Loop through each subdirectory
                        foreach (DirectoryInfo subDir in dir.GetDirectories())
                        {
                            // Check if the directory name is not the default local storage 129 cache path
                            if (subDir.Name != CEF_CACHE_DEFAULT_DIRECTORY)
                            {
                                // CopyDirectory moves the files but leaves the source folders
                                // behind, so the old subfolders remain as empty trees. They are
                                // removed here, while "Default" stays.
                                RecursiveDelete(subDir);
                            }
                        }
                        Logger.d("AppStorage-CopyToDefault", "Old Cache deletion completed.");
                    }
                    else
                    {
                        Logger.d("AppStorage-CopyToDefault", "Fresh installation no migration found or May getting error..");
                        return;
                    }
                    Logger.d("AppStorage-CopyToDefault", "Cefsharp Cache migration completed..");
                }
                else
                {
                    Logger.d("AppStorage-CopyToDefault", "Directory already exist- Default/Local Storage should not copy");
                }
            }
            catch (Exception e)
            {
                Logger.e("AppStorage-CopyToDefault", "file copying error :" + e.Message);
            }
        }


        /// <summary>
        /// Despite the name, files are moved, not copied. Default is skipped to avoid recursing
        /// into the destination. Errors in subfolders are logged and make the result false.
        /// </summary>
        private static bool CopyDirectory(String sourceDir, String destinationDir, bool recursive)
        {
            try
            {
                var dir = new DirectoryInfo(sourceDir);

                if (!dir.Exists)
                {
                    Logger.d("AppStorage-CopyToDefault", "Source directory not found: {" + dir.FullName + "}");
                    return false;
                }

                // The subfolder list is taken before the destination is created. "Default" is
                // skipped by name below in any case.
                DirectoryInfo[] dirs = dir.GetDirectories();
                Directory.CreateDirectory(destinationDir);
                bool allMoved = true;

                foreach (FileInfo file in dir.GetFiles())
                {
                    string targetFilePath = Path.Combine(destinationDir, file.Name);
                    // MoveTo throws if a file with that name is already at the destination. The
                    // catch then returns false and the remaining files stay in the source.
                    file.MoveTo(targetFilePath);
                }

                if (recursive)
                {
                    foreach (DirectoryInfo subDir in dirs)
                    {
                        //only copy Local Storage and not other directory
                        if (subDir.Name != CEF_CACHE_DEFAULT_DIRECTORY)
                        {
                            string newDestinationDir = Path.Combine(destinationDir, subDir.Name);
                            // Recursively copy subdirectories only if the folder name is not "Default"
                            // with all subdirectory and files
                            if (!CopyDirectory(subDir.FullName, newDestinationDir, true))
                            {
                                // A failed subfolder does not stop its siblings; it only makes the
                                // overall result false.
                                allMoved = false;
                            }
                        }
                    }
                }
                return allMoved;
            }
            catch (Exception e)
            {
                Logger.e("AppStorage-CopyDirectory", "file copying error :" + e.Message);
                return false;
            }
        }

        public static void RecursiveDelete(DirectoryInfo baseDir)
        {
            try
            {
                if (!baseDir.Exists)
                {
                    return;
                }

                // Subfolders named "Default" are kept at every depth, not only directly under the
                // cache root. A parent that still holds one makes baseDir.Delete throw, and that
                // error is logged.
                foreach (var dir in baseDir.EnumerateDirectories())
                {
                    // Check if the directory name is not the cache default path
                    if (dir.Name != CEF_CACHE_DEFAULT_DIRECTORY)
                    {
                        RecursiveDelete(dir);
                    }
                }
                var files = baseDir.GetFiles();
                foreach (var file in files)
                {
                    // Clear the read-only attribute so the file can be deleted
                    file.IsReadOnly = false;
                    file.Delete();
                }

                // Delete without recursion succeeds only on an empty folder, so it comes after the
                // files and subfolders are removed.
                baseDir.Delete();
            }
            catch (Exception e)
            {
                Logger.e("AppStorage-RecursiveDelete", "file copying error :" + e.Message);
            }
        }
    }
}
