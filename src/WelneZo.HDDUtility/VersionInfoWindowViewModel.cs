/*
 * Reads the installed product's version from Windows Installer when the view model is built. It
 * exposes that version, cut to its first two dot-separated parts, through AppVersion.
 * GetInstallerVersion turns off installer UI, opens the product by a fixed product code, reads the
 * ProductVersion property and closes the handle. A non-success code from opening or reading, or a
 * TypeLoadException from the msi.dll calls, leaves the resource text for an unknown version.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace WelneZo.HDDUtility
{
    class VersionInfoWindowViewModel
    {
        /// <summary>
        /// Passed as the UI level to MsiSetInternalUI; only INSTALLUILEVEL_NONE is used here.
        /// </summary>
        private enum INSTALLUILEVEL
        {
            INSTALLUILEVEL_NOCHANGE   = 0,
            INSTALLUILEVEL_DEFAULT    = 1,
            INSTALLUILEVEL_NONE       = 2,
            INSTALLUILEVEL_BASIC      = 3,
            INSTALLUILEVEL_REDUCED    = 4,
            INSTALLUILEVEL_FULL       = 5,
            INSTALLUILEVEL_ENDDIALOG  = 0x80,
            INSTALLUILEVEL_PROGRESSONLY = 0x40,
            INSTALLUILEVEL_HIDECANCEL = 0x20,
            INSTALLUILEVEL_SOURCERESONLY = 0x100,
        }

        /// <summary>
        /// Product Version is the string value that is used by msi.dll as the name of the MSIPROPERTY.
        /// </summary>
        const string INSTALLPROPERTY_PRODUCTVERSION    = "ProductVersion";
        
        /// <summary> Success Code </summary>
        const int    MSI_ERROR_ERROR_SUCCESS           = 0;

        /// <summary> HDDUtility App Version </summary>
        private readonly string _appVersion;

        /// <summary>
        /// HDDUtility App Version 取得.
        /// </summary>
        public string AppVersion { get { return _appVersion; } }

        [DllImportAttribute("msi.dll", EntryPoint = "MsiSetInternalUI", SetLastError = true)]
        private static extern int MsiSetInternalUI(INSTALLUILEVEL dwUILevel, ref IntPtr phWnd);

        [DllImportAttribute("msi.dll", EntryPoint = "MsiOpenProduct",
                            CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                            SetLastError = true)]
        private static extern int MsiOpenProduct(string szProduct, out uint hProduct);

        [DllImportAttribute("msi.dll", EntryPoint = "MsiCloseHandle", SetLastError = true)]
        private static extern int MsiCloseHandle(uint hProduct);

        [DllImportAttribute("msi.dll", EntryPoint = "MsiGetProductProperty",
                            CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                            SetLastError = true)]
        private static extern int MsiGetProductProperty(uint hProduct, string szProperty, System.Text.StringBuilder lpValueBuf, ref int pcchValueBuf);

        /// <summary>
        /// Constructor.
        /// </summary>
        public VersionInfoWindowViewModel()
        {
            // Computed once at construction; AppVersion does not change afterwards even if the
            // installation does.
            _appVersion = this.GetInstallerVersion();
        }

        /// <summary>
        /// インストーラよりHDDUtilityのインストールバージョンを取得する。
        /// </summary>
        /// <returns>バージョン文字列</returns>
        private string GetInstallerVersion()
        {
            // Stays the result unless every step below succeeds and the version has at least two
            // parts.
            var version = Properties.Resources.UnknownText;

            try
            {
                var hWnd = System.IntPtr.Zero;
                // Setting the UI level to none keeps the installer from showing any dialog while
                // the product is opened and queried.
                MsiSetInternalUI(INSTALLUILEVEL.INSTALLUILEVEL_NONE, ref hWnd);

                uint product = 0;
                /// 指定された製品を開くハンドルを取得する（検索する）。
                // MsiOpenProduct（"MsiProductCode"）は、インストールされていない場合はnon 0を返す。
                // そのため、非0の場合の処理は行わずスルーして終了する。
                if (MsiOpenProduct("{A7D85DDE-C2E2-49D4-AEC2-D2F71E3D94C7}", out product) == MSI_ERROR_ERROR_SUCCESS)
                {
                    // bufLen is the buffer size in characters on input and is updated through ref
                    // by the call; a value that does not fit makes the call return a non-success
                    // code, and the version stays unknown.
                    int bufLen = 100;
                    System.Text.StringBuilder buffer = new System.Text.StringBuilder(bufLen);

                    if (MsiGetProductProperty(product, INSTALLPROPERTY_PRODUCTVERSION, buffer, ref bufLen) == MSI_ERROR_ERROR_SUCCESS)
                    {
                        string    installedVersion = buffer.ToString();                  // インストール済みHDDUtilityのバージョン取得
                        string[]  versionParts  = installedVersion.Split(new char[] { '.' });    // バージョンを取得する為の文字列を分割を格納する配列を宣言  //(Version.3.0.0.0)
                        if (versionParts.Length >= 2)                   // 配列の要素数が2以上(ここでは4つ) この場合の処理は丸め処理
                        {
                            version = versionParts[0] + "." + versionParts[1];      // 配列の1つ目と2つ目をピリオドで繋げる    //(ver.3.0)
                        }
                    }

                    // The handle is closed only inside the success branch, because no handle was
                    // opened when MsiOpenProduct failed.
                    MsiCloseHandle(product);
                    product = 0;
                }
            }
            catch (TypeLoadException)
            {
                // DLLが読み込めない場合はバージョン不明のまま返す。
            }

            return version;                                    // バージョン情報
        }


    }    
}
