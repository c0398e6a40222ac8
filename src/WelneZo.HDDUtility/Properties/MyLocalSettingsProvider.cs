/*
 * Stores settings in XML files: user-scoped settings go to a file in a fixed folder under local
 * application data, and all other settings use the executable's configuration file path.
 * GetPropertyValues looks in userSettings or applicationSettings, then in a section named from the
 * context's GroupName and SettingsKey, then for a setting element whose name attribute matches. It
 * returns that element's value text unconverted, falling back to the property's default.
 * SetPropertyValues writes back only dirty user-scoped values, creating the directory, file and
 * any missing elements. Reading and writing build the path, scope tag and section name with the
 * same helpers, so a value that has been written is found on the next read.
 */
using System;
using System.Configuration;
using System.Xml;
using System.IO;

namespace WelneZo.HDDUtility.Properties
{
    /// <summary>
    /// カスタムアプリケーション設定プロバイダ
    /// XMLファイルへ設定を保存するプロバイダ
    /// 
    /// </summary>
    internal sealed class MyLocalSettingsProvider : SettingsProvider
    {
        #region 定数
        /// <summary>XMLファイルのルートタグ名</summary>
        private const string XML_ROOT = "configuration";
        /// <summary>設定内容を格納するタグ名</summary>
        private const string XML_TAG_SETTING = "setting";
        /// <summary>値を格納するタグ名</summary>
        private const string XML_TAG_VALUE = "value";
        /// <summary>属性名</summary>
        private const string XML_ATTR_NAME = "name";
        /// <summary>シリアライズ種別を表す属性名</summary>
        private const string XML_ATTR_SERAS = "serializeAs";
        #endregion

        #region メンバ変数
        /// <summary>アプリケーション名を保持</summary>
        private string _applicationName;
        /// <summary>プロバイダ名を保持</summary>
        private string _name;
        #endregion

        #region プロバイダ名プロパティ アクセサ
        /// <summary>
        /// アプリケーション名プロパティ
        /// </summary>
        public override string ApplicationName
        {
            get { return _applicationName; }
            set { _applicationName = value; }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MyLocalSettingsProvider()
        {
            _applicationName = string.Empty;
            // Initialize registers the provider under this fixed name instead of the name given by
            // the configuration.
            _name = "MyLocalSettingsProvider";
        }
        #endregion

        #region GetPropertyValues オーバーライドメソッド
        /// <summary>
        /// 設定値を読み込む
        /// </summary>
        /// <param name="context"></param>
        /// <param name="collection"></param>
        /// <returns></returns>
        public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context, SettingsPropertyCollection collection)
        {
            // 戻り値となるSettingsPropertyValueCollection
            SettingsPropertyValueCollection ret = new SettingsPropertyValueCollection();

            // A failure on any property, such as malformed XML or an unreadable file, jumps to the
            // catch; properties already added keep their file values, and the rest get defaults.
            try
            {
                foreach (SettingsProperty property in collection)
                {
                    // 戻り値に格納する SettingPropertyValue オブジェクト
                    SettingsPropertyValue ObjectToReturn = new SettingsPropertyValue(property);

                    string value = string.Empty;         // 読み込んだ値
                    bool GetSetting = false;    // 設定値を取得出来たかどうかを表すフラグ

                    // The path is resolved per property because user-scoped and application-scoped
                    // settings live in different files, so the document is reloaded for every
                    // property.
                    string path = GetXmlFilePath(property);              // 保存するXMLファイルのパス
                    XmlDocument doc = new XmlDocument();                // ドキュメント
                    // Without a resolver, Load does not fetch external resources such as DTDs
                    // referenced by the file.
                    doc.XmlResolver = null;

                    // XMLファイルがない場合は、デフォルト値を使用する
                    if (File.Exists(path))
                    {
                        doc.Load(path);// ファイルを開く

                        // 取得したドキュメントからルートタグ要素を取得
                        XmlElement rootNode = doc.DocumentElement;

                        // ユーザ設定か、アプリケーション設定を取得。
                        string useNodeTag = GetAppUserTagName(property);

                        // ユーザ設定／アプリケーション設定タグを探す
                        string searchNode = useNodeTag + @"/" + GetSectionName(context);
                        // For example, a user setting in group "Settings" with no SettingsKey is
                        // searched at userSettings/Settings, and with SettingsKey "A" at
                        // userSettings/Settings.A, both relative to the root element.
                        XmlNode userNode = rootNode.SelectSingleNode(searchNode);

                        // ユーザノードが見つかれば、取得先のをループ検索
                        // 見つからなければ、戻り値は「値なし」
                        if (userNode != null)
                        {
                            // 設定項目を探す
                            XmlNodeList settingNodes =
                                userNode.SelectNodes(XML_TAG_SETTING);
                            // Setting elements are scanned in document order, and the first one
                            // whose name matches and that has a value element wins.
                            foreach (XmlNode settingNode in settingNodes)
                            {
                                // 設定項目毎に、nameが一致するかで判断
                                foreach (XmlAttribute atr in settingNode.Attributes)
                                {
                                    // 属性名nameと、指定したキーが一致するか
                                    if ((atr.Name == XML_ATTR_NAME) &&
                                        (atr.Value == property.Name))
                                    {
                                        // 一致した場合、value要素を取得

                                        XmlNode valueNode = settingNode.SelectSingleNode(XML_TAG_VALUE);
                                        if (valueNode == null)
                                        {
                                            // A matching setting without a value element only ends
                                            // the attribute scan; GetSetting stays false, so the
                                            // outer loop goes on to the next setting element.
                                            break;
                                        }

                                        // 取得したvalue要素から行内テキスト情報を取得
                                        // 型を変換しない
                                        value = valueNode.InnerText;
                                        // Text is taken as is, including an empty string, which
                                        // counts as a found value rather than falling back to the
                                        // default.
                                        GetSetting = true;

                                        break;
                                    }
                                }
                                // 値が取得出来ていれば、ループを抜ける
                                if (GetSetting)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    // 設定値があれば、
                    if (GetSetting)
                    {
                        // Conversion to the property's type is left to SettingsPropertyValue,
                        // which deserializes SerializedValue according to the property's
                        // SerializeAs.
                        ObjectToReturn.SerializedValue = value;
                    }
                    else
                    {
                        // デフォルト値を戻り値へ入力
                        ObjectToReturn.SerializedValue = property.DefaultValue;
                    }

                    // Freshly loaded values start clean, so SetPropertyValues writes nothing back
                    // unless a value is changed afterwards.
                    ObjectToReturn.IsDirty = false;
                    // 戻り値に項目追加
                    ret.Add(ObjectToReturn);
                }
            }
            catch
            {
                // 読み込めなかった設定項目には、デフォルト値を入力
                foreach (SettingsProperty property in collection)
                {
                    // The collection's indexer returns null for names not yet added, so only the
                    // properties the loop did not reach get a default here.
                    if (ret[property.Name] == null)
                    {
                        SettingsPropertyValue ObjectToReturn = new SettingsPropertyValue(property);
                        ObjectToReturn.SerializedValue = property.DefaultValue;
                        ObjectToReturn.IsDirty = false;
                        ret.Add(ObjectToReturn);
                    }
                }
            }

            // すべてのアプリケーション設定を戻す
            return ret;
        }
        #endregion

        #region SetPropertyValues オーバーライドメソッド
        /// <summary>
        /// 設定値を書き出し
        /// </summary>
        /// <param name="context"></param>
        /// <param name="collection"></param>
        public override void SetPropertyValues(SettingsContext context, SettingsPropertyValueCollection collection)
        {
            // A null collection is ignored.
            if (collection != null)
            {
                foreach (SettingsPropertyValue spv in collection)
                {
                    // Application-scoped values are never written by this method, even when dirty,
                    // so the executable's configuration file is only read.
                    if (spv.IsDirty && IsUserSetting(spv.Property))
                    {
                        try
                        {
                            // Each setting reopens and saves the file on its own. A failed write
                            // leaves IsDirty true, so a later save tries again, while the
                            // remaining settings are still processed.
                            WriteSettingToXML(context, spv);
                            spv.IsDirty = false;
                        }
                        catch (Exception)
                        {
                            // 設定書き込み失敗
                        }
                    }
                }
            }
        }
        #endregion

        #region Initialize オーバーライドメソッド
        /// <summary>
        /// プロバイダを初期化
        /// </summary>
        /// <param name="pname">プロバイダ名</param>
        /// <param name="config">属性オブジェクト</param>
        public override void Initialize(string pname, System.Collections.Specialized.NameValueCollection config)
        {
            // The pname argument is ignored in favour of _name.
            base.Initialize(_name, config);
        }
        #endregion

        #region IsUserSetting メソッド
        /// <summary>
        /// 設定がユーザ設定かどうかを取得する
        /// </summary>
        /// <param name="setting">設定のSettingsProperty</param>
        /// <returns>ユーザ設定ならtrue</returns>
        private bool IsUserSetting(SettingsProperty setting)
        {
            // Scope is decided only by the presence of UserScopedSettingAttribute; anything
            // without it is treated as an application setting.
            return setting.Attributes.Contains(typeof(UserScopedSettingAttribute));
        }
        #endregion

        /// <summary>
        /// 指定したSettingsPropertyValueをXMLファイルへ書き出す
        /// </summary>
        /// <param name="context"></param>
        /// <param name="spv"></param>
        private void WriteSettingToXML(SettingsContext context, SettingsPropertyValue spv)
        {
            XmlDocument doc = new XmlDocument();                // ドキュメント
            doc.XmlResolver = null;
            XmlElement rootNode = null;                         // ルートノード
            XmlDeclaration xmldecl = null;                      // XML宣言


            // Uses the same helper as the read path, so both always agree on which file a property
            // lives in.
            string path = GetXmlFilePath(spv.Property);         // 保存するXMLファイルのパス

            // ディレクトリがない場合は怒られるので、ディレクトリを作っておく
            string dirPath = Path.GetDirectoryName(path);
            if (!Directory.Exists(dirPath))
            {
                Directory.CreateDirectory(dirPath);
            }

            // XMLファイルがある場合は、それを開き、ドキュメントのルート要素を取得。
            // ドキュメントがなければ、新規にXMLを作成し、ルートタグを挿入する。
            if (File.Exists(path))
            {
                // An existing file is loaded so that other settings and sections already in it
                // survive the save.
                doc.Load(path);
                rootNode = doc.DocumentElement;
            }
            else
            {
                // XMLドキュメント作成
                xmldecl = doc.CreateXmlDeclaration("1.0", "UTF-8", "yes");
                // A new file gets an XML declaration and a configuration root, which is the root
                // the read path searches from.
                doc.AppendChild(xmldecl);

                rootNode = doc.CreateElement(XML_ROOT);
                doc.AppendChild(rootNode);
            }

            // ユーザ設定か、アプリケーション設定を取得
            string useNodeTag = GetAppUserTagName(spv.Property);

            // ユーザ設定用タグ要素の検索（なければ作成して挿入）
            XmlNode userNodeTag = rootNode.SelectSingleNode(useNodeTag);
            // The scope element is created on first use, so a new file grows only the branches
            // that are actually written.
            if (userNodeTag == null)
            {
                userNodeTag = doc.CreateElement(useNodeTag);
                rootNode.AppendChild(userNodeTag);
            }

            // 該当セクション要素を検索（なければ作成して挿入）
            XmlNode targetNode = userNodeTag.SelectSingleNode(GetSectionName(context));
            if (targetNode == null)
            {
                // The section name may contain a dot, for example Settings.A, and is used as a
                // single element name, exactly as the read path looks it up.
                targetNode = doc.CreateElement(GetSectionName(context));
                userNodeTag.AppendChild(targetNode);
            }

            // 項目を検索（なければ作成して挿入）
            bool exist = false;                     // 取得先に一致した属性name が存在したかを表すフラグ
            // Updating an existing entry replaces only its value text; its serializeAs attribute
            // is left as it was.
            XmlNodeList nodelist = targetNode.SelectNodes(XML_TAG_SETTING);
            foreach (XmlNode node in nodelist)
            {
                foreach (XmlAttribute atr in node.Attributes)
                {
                    // 属性名nameと、指定したキーが一致するか
                    if ((atr.Name == XML_ATTR_NAME) &&
                        (atr.Value == spv.Name))
                    {
                        // value要素を取得
                        XmlNode vNode = node.SelectSingleNode(XML_TAG_VALUE);
                        // A matched setting that lacks a value element gets one, so the next read
                        // finds the value.
                        if (vNode == null)
                        {
                            vNode = doc.CreateElement(XML_TAG_VALUE);
                            node.AppendChild(vNode);
                        }
                        // 取得したvalue要素へ値をセット（あれば上書き）
                        vNode.InnerText =
                            spv.SerializedValue.ToString();

                        exist = true;
                        break;
                    }
                }
                if (exist) break;
            }

            // A new entry records both name and serializeAs; reading matches on the name attribute
            // only.
            if (!exist)
            {
                // 属性が存在しない場合、新規に作成
                // 設定項目のsettingタグを作成 (nameと値を記録)
                XmlElement eSetting = doc.CreateElement(XML_TAG_SETTING);
                targetNode.AppendChild(eSetting);
                XmlAttribute aName = doc.CreateAttribute(XML_ATTR_NAME);
                aName.Value = spv.Name;
                XmlAttribute aSerial = doc.CreateAttribute(XML_ATTR_SERAS);
                aSerial.Value = spv.Property.SerializeAs.ToString();
                eSetting.Attributes.Append(aName);
                eSetting.Attributes.Append(aSerial);

                // 設定項目のvalueタグを作成
                XmlElement eValue = doc.CreateElement(XML_TAG_VALUE);
                eSetting.AppendChild(eValue);
                eValue.InnerText = spv.SerializedValue.ToString();
            }

            // ファイル保存
            doc.Save(path);
        }

        #region GetSectionName メソッド
        /// <summary>
        /// セクション名を取得
        /// </summary>
        private string GetSectionName(SettingsContext context)
        {
            // GroupName and SettingsKey are read from the context as strings; a missing
            // SettingsKey leaves the section name as the group name alone.
            string groupName = (string)context["GroupName"];
            string settingsKey = (string)context["SettingsKey"];

            // For example, GroupName "Settings" with SettingsKey "A" gives "Settings.A", and with
            // an empty key just "Settings".
            if (!string.IsNullOrEmpty(settingsKey))
            {
                groupName += "." + settingsKey;
            }

            return groupName;
        }
        #endregion

        #region  GetAppUserTagName メソッド
        /// <summary>
        /// アプリケーション設定、ユーザ設定のタグ名を取得する
        /// </summary>
        /// <param name="prop"></param>
        /// <returns></returns>
        private string GetAppUserTagName(SettingsProperty prop)
        {
            string ret = string.Empty;

            // The returned names are both the element names written to the file and the first step
            // of the read path.
            if (IsUserSetting(prop))
            {
                ret = @"userSettings";
            }
            else
            {
                ret = @"applicationSettings";
            }

            return ret;
        }
        #endregion

        #region GetXmlFilePath メソッド
        /// <summary>
        /// XMLファイルのパスを返す
        /// </summary>
        /// <param name="prop"></param>
        /// <returns></returns>
        private string GetXmlFilePath(SettingsProperty prop)
        {
            string ret = string.Empty;

            // For user scope, only the file name of the per-user configuration path is kept, and
            // it is placed in a fixed subfolder of local application data; application scope uses
            // the executable's own configuration file path unchanged.
            if (IsUserSetting(prop))
            {
                // ユーザ設定のパスを返す
                string xmlPath
                    = ConfigurationManager.OpenExeConfiguration(
                        ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath;

                string filename = Path.GetFileName(xmlPath);
                ret = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                                    "MIVOLIX", "LFP HDD Utility",
                                    filename);
            }
            else
            {
                // アプリケーション従属設定値のパスを返す
                ret =
                    ConfigurationManager.OpenExeConfiguration(
                        ConfigurationUserLevel.None).FilePath;
            }

            return ret;
        }
        #endregion
    }
}
