/*
 * Holds an ordered list of typed parameters for one instrument model and routes access to them:
 * lookups by index or key, type-specific range queries, enable state, defaults, XML and CSV
 * persistence, and the SCPI set and query commands that go to each parameter's module. Each model
 * registers itself with Models when constructed, and parameters join through Add, whose order
 * fixes index access, synchronisation order and CSV layout. Keyed methods take the first parameter
 * whose key matches, holding m_Lock only for the fetch and calling into the parameter afterwards.
 * SyncWithUnit sends set commands parameter by parameter, or, with fast sync on, groups them by
 * module and joins them into longer strings before sending. Query and Send resolve a module type
 * to a connection key, log the exchange and pass it to Remotes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Xml;
using System.Windows.Forms;

namespace Framework
{
    /// <summary>
    /// 機器のモデルを表す基底クラス
    /// </summary>
    public abstract class ModelBase
    {
        /// <summary>
        /// Used as the log source only when Query or Send cannot resolve a module; successful
        /// exchanges are logged under the connection unit instead.
        /// </summary>
        private const string _loghead = "Model"; // Log出力時に付加する文字列

        private string m_Name; 	                // Modelの名前
        /// <summary>
        /// Reported only through GetXmlSave; the encode and decode methods here do not consult it.
        /// </summary>
        private bool m_XmlSave;	                // Xml保存のEnable設定
        /// <summary>
        /// Kept for GetSyncType; the synchronisation methods in this class do not read it.
        /// </summary>
        private SyncType m_SyncType;            // 機器同期の状態

        /// <summary>
        /// Kept in the order of Add calls, which index-based methods, SyncWithUnit, EncodeXml and
        /// EncodeCsv all follow. Keyed lookups use List.Find, so when two parameters share a key,
        /// keyed access in this class reaches only the first.
        /// </summary>
        private List<Param.ParamBase> m_Params;			    // 個々の設定値へPointer Viritual関数内でnewして確保すること
        /// <summary>
        /// Searched by Key in ExecuteTransaction; AddTransaction accepts duplicate keys, and the
        /// first one added is the one executed.
        /// </summary>
        private List<Transaction.TransactionInterface> m_TransactionList;  // 各機器のExecute

        protected static bool m_Abort;          // 設定の中止フラグ
        /// <summary>
        /// Guards m_Params and m_TransactionList. Most methods hold it just long enough to fetch a
        /// parameter and then call the parameter outside it, so device work does not block other
        /// threads; the parameter may therefore be acted on after the list has changed.
        /// </summary>
        protected object m_Lock;                // lockオブジェクト

        // true:初期化中,false:初期化完了後
        private bool m_Initializing;

        /// <summary>
        /// Read only by SyncWithUnit to choose the batched SyncWithUnitFast path; nothing in this
        /// class assigns it, so it stays false unless a derived model sets it.
        /// </summary>
        protected bool m_EnableFastSync;        // 高速同期のEnable設定

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="xmlsave">設定ファイルへの保存を行うかどうか</param>
        /// <param name="name">各EachKey*の内容(非ASCII文字最大16文字)</param>
        public ModelBase(bool xmlSave, SyncType stype, string name)
        {
            m_Name = name;
            m_XmlSave = xmlSave;
            m_SyncType = stype;
            m_Params = new List<Param.ParamBase>();
            m_TransactionList = new List<Transaction.TransactionInterface>();
            m_Lock = new object();
            m_Initializing = false;

            // Registration runs in the base constructor, so Models holds this instance before any
            // derived constructor body has run and before any parameter has been added.
            Models.AddModel(this);
        }

        /// <summary>
        /// モデルの名前を取得
        /// </summary>
        /// <returns>モデルの名前</returns>
        public string GetModelName()
        {
            return m_Name;
        }

        /// <summary>
        /// Xml保存状態を取得
        /// </summary>
        /// <returns>(bool) true:保存enable false:保存disable</returns>
        internal bool GetXmlSave()
        {
            return m_XmlSave;
        }

        /// <summary>
        /// 機器同期指定を取得
        /// </summary>
        /// <returns></returns>
        internal SyncType GetSyncType()
        {
            return m_SyncType;
        }

        /// <summary>
        /// パラメータのタイプを取得
        /// </summary>
        /// <param name="n">インデックス</param>
        /// <returns></returns>
        public Param.ParamBase.PType GetParamType(int n)
        {
            Param.ParamBase p;
            lock (m_Lock)
            {
                // An index outside 0..Size()-1 throws ArgumentOutOfRangeException from the list
                // indexer; unlike GetParam(int), no null is returned.
                p = m_Params[n];
            }
            return p.GetParamType();

        }

        /// <summary>
        /// 初期化中か否かを調べる
        /// </summary>
        /// <returns>初期化中か否か</returns>
        internal bool IsInitializing()
        {
            return m_Initializing;
        }

        /// <summary>
        /// 指定したインデックスのEnum値に指定出来る値の一覧を取得
        /// </summary>
        /// <param name="n">インデックス</param>
        /// <returns>Enum値に指定出来る値の一覧</returns>
        public List<Param.ParamEnum.ITEM> GetEnumItems(int n)
        {
            Param.ParamBase p;
            lock (m_Lock)
            {
                p = m_Params[n];
            }

            // A non-ENUM parameter yields null rather than an exception, unlike the numeric and
            // list getters below, which throw NotSupportedException for the wrong type.
            if (p.GetParamType() != Param.ParamBase.PType.ENUM)
            {
                return null;
            }

            Param.ParamEnum pEnum = (Param.ParamEnum)p;
            return pEnum.GetItems();
        }

        /// <summary>
        /// 指定されたインデックスの現在選択されているEnum値を取得
        /// </summary>
        /// <param name="n">インデックス</param>
        /// <returns>現在選択されているEnum値</returns>
        public string GetEnumText(int n)
        {
            Param.ParamBase p;
            lock (m_Lock)
            {
                p = m_Params[n];
            }
            // The empty string is returned for any non-ENUM parameter, so callers cannot tell that
            // case apart from an enum whose current text is empty.
            string ret = "";
            if (p.GetParamType() == Param.ParamBase.PType.ENUM)
            {
                Param.ParamEnum pEnum = (Param.ParamEnum)p;
                ret = pEnum.GetItemText();
            }
            return ret;
        }

        /// <summary>
        /// 指定したインデックスのリスト値に指定出来る値の一覧を取得
        /// </summary>
        /// <param name="n">インデックス</param>
        /// <returns>リスト値に指定出来る値の一覧</returns>
        public List<List<string>> GetListItems(int n)
        {
            Param.ParamBase p;
            lock (m_Lock)
            {
                p = m_Params[n];
            }
            if (p.GetParamType() == Param.ParamBase.PType.LIST)
            {
                Param.ParamList pList = (Param.ParamList)p;
                return pList.GetListItems();
            }
            return null;
        }

        /// <summary>
        /// 指定したキーのリスト値に指定出来る値の一覧を取得
        /// </summary>
        /// <param name="n">キー</param>
        /// <returns>リスト値に指定出来る値の一覧</returns>
        public List<List<string>> GetListItems(string key)
        {
            Param.ParamBase p;
            lock (m_Lock)
            {
                p = m_Params.Find(x => x.GetParamKey() == key);
            }
            // An unknown key and a non-LIST parameter both return null, so null alone does not say
            // which of the two happened.
            if (p == null)
            {
                return null;
            }
            else if (p.GetParamType() == Param.ParamBase.PType.LIST)
            {
                Param.ParamList pList = (Param.ParamList)p;
                return pList.GetListItems();
            }
            return null;
        }

        /// <summary>
        /// 数値に指定出来る値の最大値を取得
        /// </summary>
        /// <param name="n">インデックス</param>
        /// <returns>数値に指定出来る値の最大値</returns>
        public double GetMax(int n)
        {
            // Each numeric getter from here to GetStep follows this pattern: fetch under the lock,
            // check the type, cast to ParamNum, and throw NotSupportedException for any other
            // type.
            Param.ParamBase p;
            lock (m_Lock)
            {
                p = m_Params[n];
            }
            if (p.GetParamType() == Param.ParamBase.PType.NUMERIC)
            {
                Param.ParamNum pNum = (Param.ParamNum)p;
                return pNum.GetMax();
            }
            throw new NotSupportedException("Only Numeric parameter can use this method.");
        }

        /// <summary>
        /// 数値に指定出来る値の最大値を取得
        /// </summary>
        /// <param name="n">キー</param>
        /// <returns>数値に指定出来る値の最大値</returns>
        public double GetMax(string key)
        {
            Param.ParamBase p;
            lock (m_Lock)
            {
                // The keyed overloads do not test for a missing key: Find returns null and the
                // GetParamType call then throws NullReferenceException rather than
                // KeyNotFoundException.
                p = m_Params.Find(x => x.GetParamKey() == key);
            }
            if (p.GetParamType() == Param.ParamBase.PType.NUMERIC)
            {
                Param.ParamNum pNum = (Param.ParamNum)p;
                return pNum.GetMax();
            }
            throw new NotSupportedException("Only Numeric parameter can use this method.");
        }

        /// <summary>
        /// 数値に指定出来る値の最小値を取得
        /// </summary>
        /// <param name="n">インデックス</param>
        /// <returns>数値に指定出来る値の最小値</returns>
        public double GetMin(int n)
        {
            Param.ParamBase p;
            lock (m_Lock)
            {
                p = m_Params[n];
            }
            if (p.GetParamType() == Param.ParamBase.PType.NUMERIC)
            {
                Param.ParamNum pNum = (Param.ParamNum)p;
                return pNum.GetMin();
            }
            throw new NotSupportedException("Only Numeric parameter can use this method.");
        }

        /// <summary>
        /// 数値に指定出来る値の最小値を取得
        /// </summary>
        /// <param name="n">キー</param>
        /// <returns>数値に指定出来る値の最小値</returns>
        public double GetMin(string key)
        {
            Param.ParamBase p;
            lock (m_Lock)
            {
                p = m_Params.Find(x => x.GetParamKey() == key);
            }
            if (p.GetParamType() == Param.ParamBase.PType.NUMERIC)
            {
                Param.ParamNum pNum = (Param.ParamNum)p;
                return pNum.GetMin();
            }
            throw new NotSupportedException("Only Numeric parameter can use this method.");
        }

        /// <summary>
        /// 数値に指定出来るデフォルト値を取得
        /// </summary>
        /// <param name="n">インデックス</param>
        /// <returns>数値に指定出来る値のデフォルト値</returns>
        public double GetDefault(int n)
        {
            Param.ParamBase p;
            lock (m_Lock)
            {
                p = m_Params[n];
            }
            if (p.GetParamType() == Param.ParamBase.PType.NUMERIC)
            {
                Param.ParamNum pNum = (Param.ParamNum)p;
                return pNum.GetDefault();
            }
            throw new NotSupportedException("Only Numeric parameter can use this method.");
        }

        /// <summary>
        /// 数値に指定出来るデフォルト値を取得
        /// </summary>
        /// <param name="n">キー</param>
        /// <returns>数値に指定出来る値のデフォルト値</returns>
        public double GetDefault(string key)
        {
            Param.ParamBase p;
            lock (m_Lock)
            {
                p = m_Params.Find(x => x.GetParamKey() == key);
            }
            if (p.GetParamType() == Param.ParamBase.PType.NUMERIC)
            {
                Param.ParamNum pNum = (Param.ParamNum)p;
                return pNum.GetDefault();
            }
            throw new NotSupportedException("Only Numeric parameter can use this method.");
        }

        /// <summary>
        /// 数値の小数点以下表示桁数を取得
        /// </summary>
        /// <param name="n">インデックス</param>
        /// <returns>数値の小数点以下表示桁数</returns>
        public int GetDecimals(int n)
        {
            Param.ParamBase p;
            lock (m_Lock)
            {
                p = m_Params[n];
            }
            if (p.GetParamType() == Param.ParamBase.PType.NUMERIC)
            {
                Param.ParamNum pNum = (Param.ParamNum)p;
                return pNum.GetDecimals();
            }
            throw new NotSupportedException("Only Numeric parameter can use this method.");
        }

        /// <summary>
        /// 数値の小数点以下表示桁数を取得
        /// </summary>
        /// <param name="n">キー</param>
        /// <returns>数値の小数点以下表示桁数</returns>
        public int GetDecimals(string key)
        {
            Param.ParamBase p;
            lock (m_Lock)
            {
                p = m_Params.Find(x => x.GetParamKey() == key);
            }
            if (p.GetParamType() == Param.ParamBase.PType.NUMERIC)
            {
                Param.ParamNum pNum = (Param.ParamNum)p;
                return pNum.GetDecimals();
            }
            throw new NotSupportedException("Only Numeric parameter can use this method.");
        }

        /// <summary>
        /// 数値の変更ステップ値を取得
        /// </summary>
        /// <param name="n">インデックス</param>
        /// <returns>数値の変更ステップ値</returns>
        public double GetStep(int n)
        {
            Param.ParamBase p;
            lock (m_Lock)
            {
                p = m_Params[n];
            }
            if (p.GetParamType() == Param.ParamBase.PType.NUMERIC)
            {
                Param.ParamNum pNum = (Param.ParamNum)p;
                return pNum.GetStep();
            }
            throw new NotSupportedException("Only Numeric parameter can use this method.");
        }

        /// <summary>
        /// 数値の変更ステップ値を取得
        /// </summary>
        /// <param name="n">キー</param>
        /// <returns>数値の変更ステップ値</returns>
        public double GetStep(string key)
        {
            Param.ParamBase p;
            lock (m_Lock)
            {
                p = m_Params.Find(x => x.GetParamKey() == key);
            }
            if (p.GetParamType() == Param.ParamBase.PType.NUMERIC)
            {
                Param.ParamNum pNum = (Param.ParamNum)p;
                return pNum.GetStep();
            }
            throw new NotSupportedException("Only Numeric parameter can use this method.");
        }

        /// <summary>
        /// リスト値に指定出来る数値の最大値を取得
        /// </summary>
        /// <param name="n">インデックス</param>
        /// <param name="elmNo">リスト内のインデックス</param>
        /// <returns>リスト値に指定出来る数値の最大値</returns>
        public double GetListMax(int n, int elmNo)
        {
            Param.ParamBase p;
            lock (m_Lock)
            {
                // The list getters pass elmNo straight to ParamList, which decides how an element
                // number outside its row is handled; the outer index n is checked only by the list
                // indexer.
                p = m_Params[n];
            }
            if (p.GetParamType() == Param.ParamBase.PType.LIST)
            {
                Param.ParamList pL = (Param.ParamList)p;
                return pL.GetMax(elmNo);
            }
            throw new NotSupportedException("Only List parameter can use this method.");
        }

        /// <summary>
        /// リスト内の数値に指定出来る値の最大値を取得
        /// </summary>
        /// <param name="n">キー</param>
        /// <param name="elmNo">リスト内のインデックス</param>
        /// <returns>リスト値に指定出来る数値の最大値</returns>
        public double GetListMax(string key, int elmNo)
        {
            Param.ParamBase p;
            lock (m_Lock)
            {
                p = m_Params.Find(x => x.GetParamKey() == key);
            }
            if (p.GetParamType() == Param.ParamBase.PType.LIST)
            {
                Param.ParamList pL = (Param.ParamList)p;
                return pL.GetMax(elmNo);
            }
            throw new NotSupportedException("Only List parameter can use this method.");
        }

        /// <summary>
        /// リスト値に指定出来る値の最小値を取得
        /// </summary>
        /// <param name="n">インデックス</param>
        /// <param name="elmNo">リスト内のインデックス</param>
        /// <returns>リスト値に指定出来る値の最小値</returns>
        public double GetListMin(int n, int elmNo)
        {
            Param.ParamBase p;
            lock (m_Lock)
            {
                p = m_Params[n];
            }
            if (p.GetParamType() == Param.ParamBase.PType.LIST)
            {
                Param.ParamList pL = (Param.ParamList)p;
                return pL.GetMin(elmNo);
            }
            throw new NotSupportedException("Only List parameter can use this method.");
        }

        /// <summary>
        /// リスト内の値に指定出来る値の最小値を取得
        /// </summary>
        /// <param name="n">キー</param>
        /// <param name="elmNo">リスト内のインデックス</param>
        /// <returns>リスト値に指定出来る値の最小値</returns>
        public double GetListMin(string key, int elmNo)
        {
            Param.ParamBase p;
            lock (m_Lock)
            {
                p = m_Params.Find(x => x.GetParamKey() == key);
            }
            if (p.GetParamType() == Param.ParamBase.PType.LIST)
            {
                Param.ParamList pL = (Param.ParamList)p;
                return pL.GetMin(elmNo);
            }
            throw new NotSupportedException("Only List parameter can use this method.");
        }

        /// <summary>
        /// リスト値に指定出来る値のデフォルト値を取得
        /// </summary>
        /// <param name="n">インデックス</param>
        /// <param name="elmNo">リスト内のインデックス</param>
        /// <returns>リスト値に指定出来る値のデフォルト値</returns>
        public double GetListDefault(int n, int elmNo)
        {
            Param.ParamBase p;
            lock (m_Lock)
            {
                p = m_Params[n];
            }
            if (p.GetParamType() == Param.ParamBase.PType.LIST)
            {
                Param.ParamList pL = (Param.ParamList)p;
                return pL.GetDefault(elmNo);
            }
            throw new NotSupportedException("Only List parameter can use this method.");
        }

        /// <summary>
        /// リスト値に指定出来る値のデフォルト値を取得
        /// </summary>
        /// <param name="n">キー</param>
        /// <param name="elmNo">リスト内のインデックス</param>
        /// <returns>リスト値に指定出来る値のデフォルト値</returns>
        public double GetListDefault(string key, int elmNo)
        {
            Param.ParamBase p;
            lock (m_Lock)
            {
                p = m_Params.Find(x => x.GetParamKey() == key);
            }
            if (p.GetParamType() == Param.ParamBase.PType.LIST)
            {
                Param.ParamList pL = (Param.ParamList)p;
                return pL.GetDefault(elmNo);
            }
            throw new NotSupportedException("Only List parameter can use this method.");
        }

        /// <summary>
        /// リスト値の小数点以下表示桁数を取得
        /// </summary>
        /// <param name="n">インデックス</param>
        /// <param name="elmNo">リスト内のインデックス</param>
        /// <returns>リスト値の小数点以下表示桁数</returns>
        public int GetListDecimals(int n, int elmNo)
        {
            Param.ParamBase p;
            lock (m_Lock)
            {
                p = m_Params[n];
            }
            if (p.GetParamType() == Param.ParamBase.PType.LIST)
            {
                Param.ParamList pL = (Param.ParamList)p;
                return pL.GetDecimals(elmNo);
            }
            throw new NotSupportedException("Only List parameter can use this method.");
        }

        /// <summary>
        /// リスト内の値の小数点以下表示桁数を取得
        /// </summary>
        /// <param name="n">キー</param>
        /// <param name="elmNo">リスト内のインデックス</param>
        /// <returns>リスト値の小数点以下表示桁数</returns>
        public int GetListDecimals(string key, int elmNo)
        {
            Param.ParamBase p;
            lock (m_Lock)
            {
                p = m_Params.Find(x => x.GetParamKey() == key);
            }
            if (p.GetParamType() == Param.ParamBase.PType.LIST)
            {
                Param.ParamList pL = (Param.ParamList)p;
                return pL.GetDecimals(elmNo);
            }
            throw new NotSupportedException("Only List parameter can use this method.");
        }

        /// <summary>
        /// リスト値の変更ステップ値を取得
        /// </summary>
        /// <param name="n">インデックス</param>
        /// <param name="elmNo">リスト内のインデックス</param>
        /// <returns>リスト値の変更ステップ値</returns>
        public double GetListStep(int n, int elmNo)
        {
            Param.ParamBase p;
            lock (m_Lock)
            {
                p = m_Params[n];
            }
            if (p.GetParamType() == Param.ParamBase.PType.LIST)
            {
                Param.ParamList pL = (Param.ParamList)p;
                return pL.GetStep(elmNo);
            }
            throw new NotSupportedException("Only List parameter can use this method.");
        }

        /// <summary>
        /// リスト内の値の変更ステップ値を取得
        /// </summary>
        /// <param name="n">キー</param>
        /// <param name="elmNo">リスト内のインデックス</param>
        /// <returns>リスト値の変更ステップ値</returns>
        public double GetListStep(string key, int elmNo)
        {
            Param.ParamBase p;
            lock (m_Lock)
            {
                p = m_Params.Find(x => x.GetParamKey() == key);
            }
            if (p.GetParamType() == Param.ParamBase.PType.LIST)
            {
                Param.ParamList pL = (Param.ParamList)p;
                return pL.GetStep(elmNo);
            }
            throw new NotSupportedException("Only List parameter can use this method.");
        }

        /// <summary>
        /// 標準文字背景色を取得
        /// </summary>
        /// <param name="key">キー</param>
        /// <returns>標準文字背景色</returns>
        public Color GetBackgroundColor(string key)
        {
            Param.ParamBase p;
            lock (m_Lock)
            {
                // Only STRING parameters carry a background colour; any other type throws
                // NotSupportedException, and an unknown key throws NullReferenceException at the
                // type check.
                p = m_Params.Find(x => x.GetParamKey() == key);
            }
            if (p.GetParamType() == Param.ParamBase.PType.STRING)
            {
                Param.ParamString pS = (Param.ParamString)p;
                return pS.GetBackgroundColor();
            }
            throw new NotSupportedException("Only String parameter can use this method.");
        }

        /// <summary>
        /// 標準文字背景色を設定
        /// </summary>
        /// <param name="key">キー</param>
        /// <param name="color">指定色</param>
        public string SetBackgroundColor(string key, Color color)
        {
            Param.ParamBase p;
            // The result is the empty string in every case. A non-STRING parameter is left
            // unchanged without an error, unlike GetBackgroundColor. The try block covers only the
            // lookup, and Find returns null instead of throwing for an unknown key, so a missing
            // key surfaces as NullReferenceException at the type check.
            try
            {
                lock (m_Lock)
                {
                    p = m_Params.Find(x => x.GetParamKey() == key);
                }
            }
            catch
            {
                throw new KeyNotFoundException("No such a Parameter key in ModelBase.ToString(" + key + ")");
            }

            string ret = "";
            if (p.GetParamType() == Param.ParamBase.PType.STRING)
            {
                Param.ParamString pS = (Param.ParamString)p;
                pS.SetBackgroundColor(color);
            }

            return ret;
        }

        /// <summary>
        /// パラメータバッファのサイズを取得
        /// </summary>
        /// <returns>パラメータバッファのサイズ</returns>
        public int Size() { lock (m_Lock) { return m_Params.Count; } }
        public Param.ParamBase GetParam(int index)
        {
            // Out-of-range indexes return null instead of throwing; Size() and the indexer each
            // take the lock on their own.
            if (index < 0 || index >= Size())
                return null;
            lock (m_Lock)
            {
                return m_Params[index];
            }
        }

        /// <summary>
        /// 指定したインデックスのパラメータのキーを取得
        /// </summary>
        /// <param name="n">インデックス</param>
        /// <returns>キー</returns>
        public string GetParamKey(int n)
        {
            Param.ParamBase p;
            lock (m_Lock)
            {
                p = m_Params[n];
            }
            return p.GetParamKey();
        }

        /// <summary>
        /// 指定したインデックスのトグルボタン等のDisplayツールで表示する文字列を取得
        /// </summary>
        /// <param name="n">インデックス</param>
        /// <returns>文字列</returns>
        public string ToString(int n)
        {
            Param.ParamBase p;
            string s;
            // Any failure, whether a bad index or an exception from the parameter's own ToString,
            // becomes an empty string.
            try
            {
                lock (m_Lock)
                {
                    p = m_Params[n];
                }
                s = p.ToString();
            }
            catch
            {
                s = "";
            }
            return s;
        }

        /// <summary>
        /// 指定したキーのトグルボタン等のDisplayツールで表示する文字列を取得
        /// </summary>
        /// <param name="key">キー</param>
        /// <returns>文字列</returns>
        public string ToString(string key)
        {
            Param.ParamBase p;
            string s;
            // An unknown key leaves p null, so p.ToString() throws and the catch reports it as
            // KeyNotFoundException; exceptions raised inside the parameter's ToString are reported
            // the same way.
            try
            {
                lock (m_Lock)
                {
                    p = m_Params.Find(x => x.GetParamKey() == key);
                }
                s = p.ToString();
            }
            catch
            {
                throw new KeyNotFoundException("No such a Parameter key in ModelBase.ToString(" + key + ")");
            }

            return s;
        }

		/// <summary>
		/// 指定したキーパラメータに指定した文字列で値を設定
		/// </summary>
		/// <param name="key">キー</param>
		/// <param name="txt">文字列</param>
		/// <returns>設定結果</returns>
		public string SetText(string key, string txt)
        {
            Param.ParamBase p;
            lock (m_Lock)
            {
                p = m_Params.Find(x => x.GetParamKey() == key);
            }
            // The key is tested explicitly here, so only a missing key raises
            // KeyNotFoundException, while errors from the parameter's SetText propagate unchanged
            // and its result text is returned as given.
            if (p == null)
                throw new KeyNotFoundException("No such a Parameter key in ModelBase.SetText(): " + key);

            return p.SetText(txt);
        }

        /// <summary>
        /// 指定したキーパラメータに指定した文字列で値を設定(Query時制御用)
        /// </summary>
        /// <param name="key">キー</param>
        /// <param name="txt">文字列</param>
        /// <returns>設定結果</returns>
        public string SetTextForQuery(string key, string txt)
        {
            string ret;
            Param.ParamBase p;
            // Used by SendScpiQueryCommand for numeric parameters whose GetSqaf() is not null.
            // Every exception, from a missing key or from the parameter's SetTextForQuery alike,
            // is rethrown as KeyNotFoundException carrying only the key in its message.
            try
            {
                lock (m_Lock)
                {
                    p = m_Params.Find(x => x.GetParamKey() == key);
                }

                ret = p.SetTextForQuery(txt);
            }
            catch
            {
                throw new KeyNotFoundException("No such a Parameter key in ModelBase.SetText(): " + key);
            }

            return ret;
        }

        /// <summary>
        /// 指定したリスト形式に指定した項目を追加
        /// </summary>
        /// <param name="key">キー</param>
        /// <param name="index">項目(Nullは指定不可)</param>
        public bool AddListItem(string key, List<string> items)
        {
            Param.ParamBase p;
            lock (m_Lock)
            {
                p = m_Params.Find(x => x.GetParamKey() == key);
            }
            // Checks run in order: a missing key throws KeyNotFoundException, a non-LIST parameter
            // throws NotSupportedException, and only then is ParamList.AddListItem called and its
            // result returned.
            if (p == null)
                throw new KeyNotFoundException("No such a Parameter key in ModelBase: " + key);

            if (p.GetParamType() != Param.ParamBase.PType.LIST)
                throw new NotSupportedException("RemoveList() is not supported on this class" + key);

            return ((Param.ParamList)p).AddListItem(items);
        }

        /// <summary>
        /// 指定したリスト形式から指定した項目を削除
        /// </summary>
        /// <param name="key">キー</param>
        /// <param name="index">項目</param>
        public void RemoveListItem(string key, int index)
        {
            Param.ParamBase p;
            lock (m_Lock)
            {
                p = m_Params.Find(x => x.GetParamKey() == key);
            }
            // The same two checks as AddListItem; the index goes to ParamList.RemoveItem without
            // any range check here.
            if (p == null)
                throw new KeyNotFoundException("No such a Parameter key in ModelBase: " + key);

            if (p.GetParamType() != Param.ParamBase.PType.LIST)
                throw new NotSupportedException("RemoveList() is not supported on this class" + key);

            ((Param.ParamList)p).RemoveItem(index);
        }

        /// <summary>
        /// 指定したリスト形式の項目を全て削除
        /// </summary>
        /// <param name="key">キー</param>
        public void ClearListItems(string key)
        {
            Param.ParamBase p;
            lock (m_Lock)
            {
                p = m_Params.Find(x => x.GetParamKey() == key);
            }
            // The same checks again; ParamList.RemoveAllItems then empties the list parameter.
            if (p == null)
                throw new KeyNotFoundException("No such a Parameter key in ModelBase: " + key);

            if (p.GetParamType() != Param.ParamBase.PType.LIST)
                throw new NotSupportedException("RemoveList() is not supported on this class" + key);

            ((Param.ParamList)p).RemoveAllItems();
        }

        /// <summary>
        /// 指定した項目を登録用データの末尾に追加
        /// </summary>
        /// <param name="p">項目</param>
        public void Add(Param.ParamBase p)
        {
            // SetModel runs before the parameter enters the list, so it already knows its model
            // once other threads can reach it. A null p fails at SetModel before anything is
            // added, and a duplicate key is accepted.
            p.SetModel(this);
            lock (m_Lock)
            {
                m_Params.Add(p);
            }
        }

        /// <summary>
        /// 初期化中のデフォルト設定
        /// </summary>
        internal void SetValueAsDefault()
        {
            // IsInitializing reports true for the whole pass while each parameter applies its
            // default. The flag is reset only after the loop, so an exception from a parameter
            // leaves it true.
            m_Initializing = true;
            for (int i = 0; i < m_Params.Count; i++)
            {
                // lock の過剰使用を回避するため、つどつどlockせずに処理を分ける
                // lock動作内には時間のかかるスレッド不可の処理を含まないようにする
                Param.ParamBase p;
                lock (m_Lock)
                {
                    p = m_Params[i];
                }
                p.SetValueAsDefault();
            }
            m_Initializing = false;
        }

        /// <summary>
        /// キーの名前でオブジェクトを取得
        /// </summary>
        /// <param name="key">指定されたキー</param>
        /// <returns>ParamBase型</returns>
        public Param.ParamBase GetParam(string key)
        {
            Param.ParamBase p;
            try
            {
                lock (m_Lock)
                {
                    p = m_Params.Find(x => x.GetParamKey() == key);
                }
            }
            catch
            {
                throw new KeyNotFoundException("No such a Parameter key in ModelBase.GetParam(): " + key);
            }
            return p;
        }

        /// <summary>
        /// キーの名前でオブジェクトを取得
        /// </summary>
        /// <param name="key">指定されたキー</param>
        /// <returns>ParamString型</returns>
        public Param.ParamString GetParamString(string key)
        {
            Param.ParamString ret;
            try
            {
                // Another parameter type gives null, but an unknown key does not: GetParam returns
                // null, the GetParamType call throws NullReferenceException, and the catch
                // rethrows it unchanged.
                Param.ParamBase p = GetParam(key);
                ret = (p.GetParamType() == Param.ParamBase.PType.STRING) ? (Param.ParamString)p : null;
            }
            catch
            {
                throw;
            }
            return ret;
        }

        /// <summary>
        /// キーの名前でオブジェクトを取得
        /// </summary>
        /// <param name="key">指定されたキー</param>
        /// <returns>ParamNum型</returns>
        public Param.ParamDouble GetParamDouble(string key)
        {
            // The as cast gives null both for an unknown key and for any parameter that is not a
            // ParamDouble, so unlike GetParamString this never throws on a missing key.
            return GetParam(key) as Param.ParamDouble;
        }

        /// <summary>
        /// A parameter holding a natural number (a count or a selection number).
        /// </summary>
        public Param.ParamULong GetParamNatural(string key)
        {
            // Same as GetParamDouble: null for an unknown key or for any type other than
            // ParamULong.
            return GetParam(key) as Param.ParamULong;
        }

        /// <summary>
        /// Has its own lock, separate from m_Lock, so recording never waits on parameter access.
        /// </summary>
        private readonly List<ErrorRecord> m_ErrorRecords = new List<ErrorRecord>();

        /// <summary>
        /// Keeps an error or notice of this model and writes it to the log.
        /// </summary>
        public void Record(ErrorRecord record)
        {
            // The list itself is the lock object; the log write happens after the lock is
            // released, using the record's ToString as the message.
            lock (m_ErrorRecords)
            {
                m_ErrorRecords.Add(record);
            }
            Models.Log.WriteLine(GetModelName(), record.ToString());
        }

        /// <summary>
        /// Stops the running measurement and its timers.
        /// </summary>
        public void StopAllTask()
        {
            Meas.StopTimers();
            Meas.Stop();
        }

        public Param.ParamNum GetParamNum(string key)
        {
            Param.ParamNum ret;
            try
            {
                // As in GetParamString: a non-NUMERIC parameter gives null, and an unknown key
                // throws NullReferenceException.
                Param.ParamBase p = GetParam(key);
                ret = (p.GetParamType() == Param.ParamBase.PType.NUMERIC) ? (Param.ParamNum)p : null;
            }
            catch
            {
                throw;
            }
            return ret;
        }

        /// <summary>
        /// キーの名前でオブジェクトを取得
        /// </summary>
        /// <param name="key">指定されたキー</param>
        /// <returns>ParamList型</returns>
        public Param.ParamList GetParamList(string key)
        {
            Param.ParamList ret;
            try
            {
                // Same null and exception behaviour as GetParamString, applied to LIST parameters.
                Param.ParamBase p = GetParam(key);
                ret = (p.GetParamType() == Param.ParamBase.PType.LIST) ? (Param.ParamList)p : null;
            }
            catch
            {
                throw;
            }
            return ret;
        }

        /// <summary>
        /// キーの名前でオブジェクトを取得
        /// </summary>
        /// <param name="key">指定されたキー</param>
        /// <returns>ParamEnum型</returns>
        public Param.ParamEnum GetParamEnum(string key)
        {
            Param.ParamEnum ret;
            try
            {
                // Same null and exception behaviour as GetParamString, applied to ENUM parameters.
                Param.ParamBase p = GetParam(key);
                ret = (p.GetParamType() == Param.ParamBase.PType.ENUM) ? (Param.ParamEnum)p : null;
            }
            catch
            {
                throw;
            }
            return ret;
        }

        /// <summary>
        /// SCPIのセットコマンドを取得
        /// </summary>
        /// <param name="key">キー</param>
        /// <returns>SCPIコマンド</returns>
        public virtual string GetScpiCommand(string key)
        {
            string scpiCommand = "";
            Param.ParamBase p;
            try
            {
                lock (m_Lock)
                {
                    // A missing key leaves p null, and the resulting NullReferenceException is
                    // rethrown as KeyNotFoundException; so is any exception from the parameter's
                    // own GetScpiCommand.
                    p = m_Params.Find(x => x.GetParamKey() == key);
                }
                scpiCommand = p.GetScpiCommand();
            }
            catch
            {
                throw new KeyNotFoundException("No such a Parameter key in ModelBase.GetScpiCommand(): " + key);
            }
            return scpiCommand;
        }

        /// <summary>
        /// SCPIのクエリコマンドを取得
        /// </summary>
        /// <param name="key">キー</param>
        /// <returns>SCPIコマンド</returns>
        public virtual string GetScpiQueryCommand(string key)
        {
            string scpiCommand = "";
            Param.ParamBase p;
            try
            {
                lock (m_Lock)
                {
                    // Same conversion as GetScpiCommand: a missing key and any failure in
                    // GetScpiQueryCommand both become KeyNotFoundException.
                    p = m_Params.Find(x => x.GetParamKey() == key);
                }
                scpiCommand = p.GetScpiQueryCommand();
            }
            catch
            {
                throw new KeyNotFoundException("No such a Parameter key in ModelBase.GetScpiQueryCommand(): " + key);
            }
            return scpiCommand;
        }

        /// <summary>
        /// SCPIのクエリコマンドを単独で送信(読み出し完了まで処理を返しません)
        /// </summary>
        /// <param name="key">キー</param>
        public virtual void SendScpiQueryCommand(string key, uint tout = 30000)
        {
            // Two read paths are tried in order. The direct-module path needs a direct query map,
            // a module type that allows direct access and a true query condition, and then returns
            // at once. Otherwise the SCPI path queries the device, maps enum replies and writes
            // the reply back into the parameter.
            string scpiCommand = "";
            Param.ParamBase p;
            lock (m_Lock)
            {
                p = m_Params.Find(x => x.GetParamKey() == key);
            }
            if (p == null)
            {
                throw new KeyNotFoundException("No such a Parameter key in ModelBase.SendScpiQueryCommand(): " + key);
            }

            // クエリコマンドの送信先がMP1900Aモジュールなら、個別方式による読み出し。
            if (p.GetDirectModuleQuery() != null &&
                SqaAccess.MP1900AConts.DirectModuleAccessEnabled(p.GetModuleType()))
            {
                // If the condition is false here, the method falls through to the SCPI path, whose
                // own condition check repeats the same call.
                if (p.CheckScpiQueryCommandCondition())
                {
                    sendDirectModuleQuery(p);
                    return;
                }
            }

            // S_ONLY parameters have no query form and are skipped, as is any parameter without a
            // SCPI command; nothing is written back in either case.
            if (p.CheckScpiCommand() && p.GetScpiCommandType() != Param.ParamBase.ScpiCmdType.S_ONLY)
            {
                if (p.CheckScpiQueryCommandCondition())
                {
                    try
                    {
                        // tout is passed to Remotes.Query as the reply wait in milliseconds; an
                        // empty query command makes Query return "" without contacting the module.
                        scpiCommand = Query(p.GetScpiQueryCommand(), p.GetModuleType(),tout);
                    }
                    catch (Remotes.ScpiCommandException e)
                    {
                        // An excused exception leaves scpiCommand empty, and the code below still
                        // runs, so the parameter is given an empty string through SetText or
                        // SetTextForQuery.
                        bool excused = p.CheckScpiCommandException(e);
                        if (!excused) throw;
                    }
                    catch (Exception)
                    {
                        throw;
                    }

                    // Both branches perform the same lookup: GetEnumItemFromText maps the reply to
                    // an item text, and a null result keeps the raw reply. A reply of "1" is thus
                    // replaced when the enum recognises it and written as "1" otherwise.
                    if (p.GetParamType() == Param.ParamBase.PType.ENUM)
                    {
                        // 応答が数値で帰ってくることがあるようだ？
                        int tryParseValue;
                        if (int.TryParse(scpiCommand, out tryParseValue))
                        {
                            Param.ParamEnum pEnum = (Param.ParamEnum)p;
                            string replaceText = pEnum.GetEnumItemFromText(scpiCommand);
                            if (replaceText != null)
                            {
                                scpiCommand = replaceText;
                            }
                        }
                        else
                        {
                            Param.ParamEnum pEnum = (Param.ParamEnum)p;
                            string replaceText = pEnum.GetEnumItemFromText(scpiCommand);
                            if (replaceText != null)
                            {
                                scpiCommand = replaceText;
                            }
                        }
                    }

                    if (p.GetParamType() == Param.ParamBase.PType.NUMERIC)
                    {
                        // Numeric parameters with a non-null GetSqaf() go through SetTextForQuery,
                        // which turns every failure into KeyNotFoundException; all others go
                        // through SetText, which lets parameter errors through unchanged.
                        if (((Param.ParamNum)p).GetSqaf() != null)
                        {
                            SetTextForQuery(p.GetParamKey(), scpiCommand);
                        }
                        else
                        {
                            SetText(p.GetParamKey(), scpiCommand);
                        }
                    }
                    else
                    {
                        SetText(p.GetParamKey(), scpiCommand);
                    }

                }
            }

        }

        /// <summary>
        /// 個別方式のクエリフンクション呼びだし
        /// </summary>
        /// <param name="pbase"></param>
        /// <returns></returns>
        private bool sendDirectModuleQuery(Param.ParamBase pbase)
        {
            // Tries the modules of the direct query map in enumeration order and applies the first
            // non-null reply with SetText, then stops. If every reply is null the parameter is
            // left unchanged and false is returned, a result the caller does not inspect.
            foreach (KeyValuePair<Param.ParamBase.ModType, SqaAccess.DirectModuleAccess> pair in pbase.GetDirectModuleQuery())
            {
                string rtnStr = pair.Value.Query(pair.Key);

                if (rtnStr != null)
                {
                    this.SetText(pbase.GetParamKey(), rtnStr);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// SCPIのクエリコマンドを単独で連続で送信(読み出し完了まで処理を返しません)
        /// </summary>
        public void SendScpiQueryCommands()
        {
            int l;
            lock (m_Lock)
            {
                // The bound l is refreshed under the lock on every pass, so parameters added
                // during the loop are queried too; each query uses the default 30000 ms timeout.
                l = m_Params.Count;
            }
            for (int i = 0; i < l; i++)
            {
                Param.ParamBase p;
                lock (m_Lock)
                {
                    p = m_Params[i];
                    l = m_Params.Count;
                }
                // The lookup goes by key rather than by p, so when two parameters share a key, the
                // first one is queried again in place of the second.
                this.SendScpiQueryCommand(p.GetParamKey());
            }
        }

        /// <summary>
        /// SCPIのセットコマンドを単独で送信(BEFORE_EXECに対するExceptionは無視する、型チェックは失敗する)
        /// </summary>
        /// <param name="key">キー</param>
        public virtual void SendScpiCommand(string key, uint tout = 30000)
        {
            // Mirrors SendScpiQueryCommand for writes: a direct-module set returns at once and
            // skips the SCPI wait; otherwise each SCPI command goes to its module and, where a
            // duplicate module is listed, to that module as well.
            Param.ParamBase p;
            lock (m_Lock)
            {
                p = m_Params.Find(x => x.GetParamKey() == key);
            }
            if (p == null)
            {
                throw new KeyNotFoundException("No such a Parameter key in ModelBase.SendScpiCommand(): " + key);
            }

            // セットコマンドの送信先がMP1900Aモジュールなら、個別方式による設定。
            if (p.GetDirectModuleSet() != null &&
                SqaAccess.MP1900AConts.DirectModuleAccessEnabled(p.GetModuleType()))
            {
                if (p.CheckScpiSetCommandCondition())
                {
                    sendDirectModuleSet(p);
                    return;
                }
            }

            if (p.CheckScpiCommand() && p.GetScpiCommandType() != Param.ParamBase.ScpiCmdType.Q_ONLY)
            {
                if (p.CheckScpiSetCommandCondition())
                {
                    // The three lists are read in parallel by index i, so both module lists must
                    // be at least as long as the command list; ModType.NONE in the duplicate list
                    // means no second send.
                    List<string> scpiCommandList = p.GetScpiCommandList();
                    List<Param.ParamBase.ModType> moduleTypeList = p.GetModuleTypeList();
                    List<Param.ParamBase.ModType> moduleTypeListDup = p.GetModuleTypeListDup();
                    for (int i = 0; i < scpiCommandList.Count; i++)
                    {
                        try
                        {
                            Send(scpiCommandList[i], moduleTypeList[i]);
                        }
                        catch (Remotes.ScpiCommandException e)
                        {
                            // An excused exception skips only this one send; the loop continues
                            // with the duplicate send and then the next command.
                            bool excused = p.CheckScpiCommandException(e);
                            if (!excused) throw;
                        }
                        catch (Exception)
                        {
                            throw;
                        }

                        if (moduleTypeListDup[i] != Param.ParamBase.ModType.NONE)
                        {
                            try
                            {
                                Send(scpiCommandList[i], moduleTypeListDup[i]);
                            }
                            catch (Remotes.ScpiCommandException e)
                            {
                                bool excused = p.CheckScpiCommandException(e);
                                if (!excused) throw;
                            }
                            catch (Exception)
                            {
                                throw;
                            }
                        }
                    }
                }
            }

            // The wait does not depend on CheckScpiSetCommandCondition, so a parameter whose
            // condition blocked the send still sleeps GetScpiWait() milliseconds.
            if (p.CheckScpiCommand() && p.GetScpiCommandType() != Param.ParamBase.ScpiCmdType.Q_ONLY)
            {
                int scpiwait = p.GetScpiWait();
                if (scpiwait != 0)
                {
                    System.Threading.Thread.Sleep(scpiwait);
                }
            }

        }

        /// <summary>
        /// 機器同期文字列(Scpiコマンド部分のみ)送信
        /// </summary>
        /// <param name="pbase"></param>
        private int sendScpiSetCommands(Param.ParamBase pbase)
        {
            // The same send loop as SendScpiCommand, but without the condition checks or the wait.
            // The count includes commands whose exception was excused, because the counter
            // advances after every command that did not throw out of the loop.
            List<string> scpiCommandList = pbase.GetScpiCommandList();
            List<Param.ParamBase.ModType> moduleTypeList = pbase.GetModuleTypeList();
            List<Param.ParamBase.ModType> moduleTypeListDup = pbase.GetModuleTypeListDup();
            int sentCount = 0;

            for (int i = 0; i < scpiCommandList.Count; i++)
            {
                try
                {
                    Send(scpiCommandList[i], moduleTypeList[i]);
                }
                catch (Remotes.ScpiCommandException e)
                {
                    bool excused = pbase.CheckScpiCommandException(e);
                    if (!excused) throw;
                }
                catch (Exception)
                {
                    throw;
                }

                if (moduleTypeListDup[i] != Param.ParamBase.ModType.NONE)
                {
                    try
                    {
                        Send(scpiCommandList[i], moduleTypeListDup[i]);
                    }
                    catch (Remotes.ScpiCommandException e)
                    {
                        bool excused = pbase.CheckScpiCommandException(e);
                        if (!excused) throw;
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                }

                sentCount++; // 1個送る度に++する
            }

            return sentCount; // 送信した回数を返す
        }

        /// <summary>
        /// 機器同期文字列(scpi-wait部分のみ)
        /// </summary>
        /// <param name="pbase"></param>
        private void waitForScpi(Param.ParamBase pbase)
        {
            // A value of 0 skips the pause; any other value goes to Thread.Sleep as milliseconds.
            int scpiwait = pbase.GetScpiWait();
            if (scpiwait != 0)
            {
                System.Threading.Thread.Sleep(scpiwait);
            }
        }

        /// <summary>
        /// 個別方式の同期フンクション呼びだし
        /// </summary>
        /// <param name="pbase"></param>
        /// <returns>送信した回数</returns>
        private int sendDirectModuleSet(Param.ParamBase pbase)
        {
            int retCount = 0;

            foreach (KeyValuePair<Param.ParamBase.ModType, SqaAccess.DirectModuleAccess> pair in pbase.GetDirectModuleSet())
            {
                // The parameter's display text is the value sent to every module of the map; only
                // sends that returned true are counted, so a result below the map size means some
                // modules reported failure.
                string value = pbase.ToString();

                bool success = pair.Value.Send(pair.Key, value);

                if (success)
                {
                    retCount++;
                }
            }

            return retCount;
        }

        /// <summary>
        /// 機能モジュールを同期させる
        /// </summary>
        public virtual void SyncWithUnit()
        {
            // With fast sync on, the whole pass is delegated, and the direct-module route below is
            // not used.
            if (m_EnableFastSync)
            {
                SyncWithUnitFast();
                return;
            }
            int l;
            lock (m_Lock)
            {
                l = m_Params.Count;
            }
            for (int i = 0; i < l; i++)
            {
                Param.ParamBase p;
                lock (m_Lock)
                {
                    p = m_Params[i];
                    l = m_Params.Count;
                }

                // A parameter is sent only when it has a SCPI command, is not query-only, has sync
                // enabled and its set condition holds; the sleep further down needs only the first
                // three.
                if (p.CheckScpiCommand() && p.GetScpiCommandType() != Param.ParamBase.ScpiCmdType.Q_ONLY)
                {
                    if (p.GetSyncEnabled())
                    {
                        if (p.CheckScpiSetCommandCondition())
                        {
                            List<string> scpiCommandList = p.GetScpiCommandList();
                            List<Param.ParamBase.ModType> moduleTypeList = p.GetModuleTypeList();
                            List<Param.ParamBase.ModType> moduleTypeListDup = p.GetModuleTypeListDup();
                            for (int j = 0; j < scpiCommandList.Count; j++)
                            {
                                // This test sits inside the loop over commands, so for a parameter
                                // with three commands the direct-module set runs three times, and
                                // with an empty command list it does not run at all.
                                if (p.GetDirectModuleSet()!= null
                                    && SqaAccess.MP1900AConts.DirectModuleAccessEnabled(p.GetModuleType()))
                                {
                                    // SCPIのセットコマンドの送信先がMP1900Aなら、個別方式に置き換える。
                                    sendDirectModuleSet(p);
                                }
                                else
                                {
                                    // 機能モジュールにコマンドを送信
                                    try
                                    {
                                        Send(scpiCommandList[j], moduleTypeList[j]);
                                    }
                                    catch (Remotes.ScpiCommandException e)
                                    {
                                        bool excused = p.CheckScpiCommandException(e);
                                        if (!excused) throw;
                                    }
                                    catch (Exception)
                                    {
                                        throw;
                                    }

                                    if (moduleTypeListDup[j] != Param.ParamBase.ModType.NONE)
                                    {
                                        try
                                        {
                                            Send(scpiCommandList[j], moduleTypeListDup[j]);
                                        }
                                        catch (Remotes.ScpiCommandException e)
                                        {
                                            bool excused = p.CheckScpiCommandException(e);
                                            if (!excused) throw;
                                        }
                                        catch (Exception)
                                        {
                                            throw;
                                        }
                                    }
                                }
                            }

                        }
                    }
                }

                if (p.CheckScpiCommand() && p.GetScpiCommandType() != Param.ParamBase.ScpiCmdType.Q_ONLY)
                {
                    if (p.GetSyncEnabled())
                    {
                        int scpiwait = p.GetScpiWait();
                        if (scpiwait != 0)
                        {
                            System.Threading.Thread.Sleep(scpiwait);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 機能モジュールを同期させる
        /// </summary>
        private void SyncWithUnitFast()
        {
            // Builds one SyncCommand per command and target module, carrying the parameter's wait
            // and the parameter itself, then reorders and merges them before sending. For example,
            // P1 sends "A 1" to module X with wait 0, P2 sends "B 2" to Y with wait 10, and P3
            // sends "C 3" to X with wait 5; if X sorts before Y, the result is "A 1; C 3" to X
            // with a 5 ms sleep, then "B 2" to Y with a 10 ms sleep.
            SyncCommandList commandList = new SyncCommandList();
            int l;
            lock (m_Lock)
            {
                l = m_Params.Count;
            }
            for (int i = 0; i < l; i++)
            {
                Param.ParamBase p;
                lock (m_Lock)
                {
                    p = m_Params[i];
                    l = m_Params.Count;
                }

                if (p.CheckScpiCommand() && p.GetScpiCommandType() != Param.ParamBase.ScpiCmdType.Q_ONLY)
                {
                    if (p.GetSyncEnabled())
                    {
                        if (p.CheckScpiSetCommandCondition())
                        {
                            List<string> scpiCommandList = p.GetScpiCommandList();
                            List<Param.ParamBase.ModType> moduleTypeList = p.GetModuleTypeList();
                            List<Param.ParamBase.ModType> moduleTypeListDup = p.GetModuleTypeListDup();
                            for (int j = 0; j < scpiCommandList.Count; j++)
                            {
                                // Each command of a parameter carries that parameter's wait;
                                // Compaction later keeps only the largest wait of each merged
                                // group.
                                commandList.Add(new SyncCommand(scpiCommandList[j], moduleTypeList[j], p.GetScpiWait(), new[] { p }));
                                if (moduleTypeListDup[j] != Param.ParamBase.ModType.NONE)
                                {
                                    commandList.Add(new SyncCommand(scpiCommandList[j], moduleTypeListDup[j], p.GetScpiWait(), new[] { p }));
                                }
                            }
                        }
                    }
                }
            }
            // Grouping by module is what lets Compaction merge commands. OrderBy is a stable
            // sort, so commands for the same module keep parameter order once sorted.
            var sortedCommands = commandList.OrderBy(x => x.ModuleType).ToList();
            // The sorted copy replaces the contents of commandList so that Compaction, an instance
            // method, works on the sorted order.
            commandList.Clear();
            commandList.AddRange(sortedCommands);
            commandList.Compaction();

            foreach (var command in commandList)
            {
                try
                {
                    Send(command.Command, command.ModuleType);
                }
                catch (Remotes.ScpiCommandException e)
                {
                    // Only ScpiCommandException is examined. A merged command is excused if any
                    // parameter that contributed to it excuses the exception; other exception
                    // types propagate and stop the remaining sends.
                    var excused = false;
                    foreach (var parameter in command.Parameters)
                    {
                        if (parameter.CheckScpiCommandException(e))
                        {
                            excused = true;
                            break;
                        }
                    }
                    if (excused == false) throw;
                }

                // The wait here is the largest among the merged commands and is applied once after
                // the merged send, not once per parameter.
                if (command.Wait > 0)
                {
                    System.Threading.Thread.Sleep(command.Wait);
                }
            }
        }

        /// <summary>
        /// デフォルト値に設定
        /// </summary>
        public void SetDefaultSettings()
        {
            // Both global flags are saved, forced to true for the loop and restored afterwards, so
            // a call made while they were already set leaves them set. The restore runs only when
            // every SetDefault returns normally.
            bool disabledDependency = Models.GetDisableDependency();
            bool initializing = Models.IsInitializing();
            Models.SetDisableDependency(true);
            Models.SetInitializingState(true);

            int l;
            lock (m_Lock)
            {
                l = m_Params.Count;
            }
            for (int i = 0; i < l; i++)
            {
                Param.ParamBase p;
                lock(m_Lock)
                {
                    p = m_Params[i];
                    l = m_Params.Count;
                }
                p.SetDefault();
            }

            Models.SetDisableDependency(disabledDependency);
            Models.SetInitializingState(initializing);
        }

        /// <summary>
        /// デフォルト値に設定(依存関係を更新)
        /// </summary>
        public void SetDefaultSettingsWithDependency()
        {
            // Unlike SetDefaultSettings, this leaves the global dependency and initializing flags
            // as they are, so each SetDefault runs under whatever dependency handling is active at
            // the time.
            int l;
            lock (m_Lock)
            {
                l = m_Params.Count;
            }
            for (int i = 0; i < l; i++)
            {
                Param.ParamBase p;
                lock (m_Lock)
                {
                    p = m_Params[i];
                    l = m_Params.Count;
                }
                p.SetDefault();
            }
        }

        /// <summary>
        /// 設定値をチェック
        /// </summary>
        /// <returns></returns>
        public bool Check()
        {
            int l;
            lock (m_Lock)
            {
                l = m_Params.Count;
            }
            for (int i = 0; i < l; i++)
            {
                Param.ParamBase p;
                lock (m_Lock)
                {
                    p = m_Params[i];
                    l = m_Params.Count;
                }
                // The first parameter whose Check returns a non-empty message ends the scan with
                // false; a model with no parameters passes.
                if (p.Check() != "")
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 指定されたコマンドを構成ユニットに送信して、結果を受け取る(クエリ)
        /// </summary>
        /// <param name="command">SCPIのコマンド</param>
        /// <param name="modType">処理の割り振り先</param>
        /// <param name="tout">コマンド送信後の応答待機時間ミリ秒</param>
        /// <returns>処理結果(構成ユニットからの返答)</returns>
         
        public string Query(string command, Param.ParamBase.ModType modType, uint tout = 30000)
        {
            string retMsg = "";

            // The connection key is resolved before the empty-command test, so an empty command
            // returns "" without logging even when the module is unknown.
            Framework.ModuleElements.ConnectKey key = Framework.Models.ModuleManager.GetConnectKey(modType);
 
            // An empty command (a parameter without one) is not queried.
            if (command == "") return retMsg;
            if (key == Framework.ModuleElements.ConnectKey.NONE)
            {
                Framework.Models.Log.WriteLine(_loghead, string.Format(" *** Module Not Found : [{0}] {1}", modType, command));
                return retMsg;
            }

            // The {0,-8} format pads the module type name to eight characters so that the send and
            // receive lines align. Remotes.Query fills retMsg through ref, and the filled value is
            // logged and returned.
            Framework.Models.Log.WriteLine(key.ConnectUnit, string.Format(" [send]:{0,-8} > {1}", modType, command));
            Framework.Remotes.Query(key.ConnectUnit, command, key.GetModIdCommand(), ref retMsg, tout);
            Framework.Models.Log.WriteLine(key.ConnectUnit, string.Format(" [recv]:{0,-8} < {1}", modType, retMsg));
            return retMsg;
        }

        /// <summary>
        /// 指定されたコマンドを構成ユニットに送信する
        /// </summary>
        /// <param name="command">SCPIのコマンド</param>
        /// <param name="modType">処理の割り振り先</param>
        /// <param name="tout">コマンド送信後の応答待機時間ミリ秒</param>
        public void Send(string command, Param.ParamBase.ModType modType, uint tout = 30000)
        {
            // Unlike Query, there is no empty-command test, and an unknown module is logged and
            // ignored rather than raising an error, so callers cannot tell from Send alone whether
            // anything was transmitted.
            Framework.ModuleElements.ConnectKey key = Framework.Models.ModuleManager.GetConnectKey(modType);

            if (key == Framework.ModuleElements.ConnectKey.NONE)
            {
                Framework.Models.Log.WriteLine(_loghead, string.Format(" *** Module Not Found : [{0}] {1}", modType, command));
                return;
            }

            Framework.Models.Log.WriteLine(key.ConnectUnit, string.Format(" [send]:{0,-8} > {1}", modType, command)); 
            Framework.Remotes.Send(key.ConnectUnit, command, key.GetModIdCommand(), tout);
        }

        /// <summary>
        /// 追加機器情報コンフィグレーションファイルの取得
        /// </summary>
        /// <returns>string型のファイルパス</returns>
        public virtual string GetAdditionalEquipmentsConf()
        {
            // Derived models override this to supply a file path; the base supplies none.
            return null;
        }

        /// <summary>
        /// XMLへのEncode
        /// </summary>
        /// <param name="xml">XmlDocument</param>
        /// <returns>XmlElement</returns>
        public virtual XmlElement EncodeXml(XmlDocument xml)
        {
            // The element name is the model name, so it must be a valid XML name or CreateElement
            // throws XmlException. Child elements follow m_Params order, and each parameter's
            // EncodeXml runs while m_Lock is held.
            XmlElement pElem = xml.CreateElement(m_Name);
            lock (m_Lock)
            {
                m_Params.ForEach(p => pElem.AppendChild(p.EncodeXml(xml)));
            }
            return pElem;
        }

        /// <summary>
        /// XMLからのDecode
        /// </summary>
        /// <param name="elem">XmlElement</param>
        public virtual bool DecodeXml(XmlElement elem)
        {
            // 要素が1つもなければ失敗
            if (elem.HasChildNodes == false) return false;

            // 先頭の要素を取得
            XmlElement el = (XmlElement)elem.FirstChild;

            // 要素が無くなるまでループ
            while (el != null)
            {
                // Children are matched to parameters by element name equal to the parameter key.
                // Elements with no matching key are skipped, and the result is true whenever at
                // least one child exists, however many matched. Every child node must be an
                // element, because the explicit cast to XmlElement fails on text or comment nodes.
                Param.ParamBase p;
                lock (m_Lock)
                {
                    p = m_Params.Find(x => x.GetParamKey() == el.Name);
                }
                if (p != null) p.DecodeXml(el);

                // 次の子要素を取得
                el = (XmlElement)el.NextSibling;
            }

            return true;
        }

        /// <summary>
        /// CSV形式のテキストにエンコード
        /// </summary>
        /// <returns>処理結果のテキスト</returns>
        public virtual string EncodeCsv()
        {
            // Separators come from a running count n: the parameter that brings n to a multiple of
            // five ends with CRLF, the others with a comma, and a LIST parameter resets the count
            // so it becomes item 1 of a new group. For example, three numeric parameters give n =
            // 1, 2, 3 with commas; a list then gives n = 1; four more give 2 to 5, and the fourth,
            // at n = 5, ends the line. A separator follows the last parameter too.
            string ret = "";
            int n = 0;
            lock (m_Lock)
            {
                foreach (Param.ParamBase p in m_Params)
                {
                    ret += p.EncodeCsv();
                    if ((p.GetParamType() == Framework.Param.ParamBase.PType.LIST))
                    {
                        n = 0;
                    }
                    n++;
                    if ((n % 5) == 0)
                    {
                        ret += "\r\n";
                    }
                    else
                    {
                        ret +=  ",";
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// 全てのEnableを指定した状態に設定する
        /// </summary>
        /// <param name="enbl"></param>
        public void SetEnables(bool enbl)
        {
            int l;
            lock (m_Lock)
            {
                // The whole-model loops from here on share one pattern: the bound is re-read under
                // the lock on each pass, and the parameter call runs outside it.
                l = m_Params.Count;
            }
            for (int i = 0; i < l; i++)
            {
                Param.ParamBase p;
                lock (m_Lock)
                {
                    p = m_Params[i];
                    l = m_Params.Count;
                }
                p.SetEnable(enbl);
            }
        }
		/**
		 * 全てのEnableを可能な状態に設定する
		 */
        public void SetEnableParams()
        {
            int l;
            lock (m_Lock)
            {
                // Same effect as SetEnables(true).
                l = m_Params.Count;
            }
            for (int i = 0; i < l; i++)
            {
                Param.ParamBase p;
                lock (m_Lock)
                {
                    p = m_Params[i];
                    l = m_Params.Count;
                }
                p.SetEnable(true);
            }
        }

        /**
         * 全てのEnableを不可の状態に設定する
         */
        public void SetDisableParams()
        {
            int l;
            lock (m_Lock)
            {
                // Same effect as SetEnables(false).
                l = m_Params.Count;
            }
            for (int i = 0; i < l; i++)
            {
                Param.ParamBase p;
                lock (m_Lock)
                {
                    p = m_Params[i];
                    l = m_Params.Count;
                }
                p.SetEnable(false);
            }
        }

        /// <summary>
        /// 全てのEnableを記憶する
        /// </summary>
        public void StoreEnableParams()
        {
            // Unlike StoreParamsEnable, this holds m_Lock for the whole pass, so StoreEnable runs
            // inside the lock and other threads' lookups wait until every parameter is done; a
            // call back into this model from the same thread does not block, because lock is
            // re-entrant.
            lock (m_Lock)
            {
                for (int i = 0; i < m_Params.Count; i++)
                {
                    m_Params[i].StoreEnable();
                }
            }
        }

        /// <summary>
        /// 全てのEnableを戻す
        /// </summary>
        public void RecallEnableParams()
        {
            // Holds m_Lock for the whole pass in the same way as StoreEnableParams.
            lock (m_Lock)
            {
                for (int i = 0; i < m_Params.Count; i++)
                {
                    m_Params[i].RecallEnable();
                }
            }
        }

        /// <summary>
		/// 指定したキーパラメータを可能な状態に設定
		/// </summary>
		/// <param name="key">キー</param>
        public string SetEnableParam(string key)
        {
            // "No Error" is the only value returned; a missing key, or any exception from
            // SetEnable, is rethrown as KeyNotFoundException.
            string ret = "No Error";
            Param.ParamBase p;
            try
            {
                lock (m_Lock)
                {
                    p = m_Params.Find(x => x.GetParamKey() == key);
                }
                p.SetEnable(true);
            }
            catch
            {
                throw new KeyNotFoundException("No such a Parameter key in ModelBase.ToString(" + key + ")");
            }
            return ret;
        }

        /// <summary>
        /// 指定したキーパラメータの可能／不可能を取得
        /// </summary>
        /// <param name="key">キー</param>
        /// <returns>可能／不可能</returns>
        public bool GetEnableParam(string key)
        {
            // A missing key, or any exception from GetEnable, is rethrown as KeyNotFoundException,
            // so false is returned only when the parameter itself reports disabled.
            bool ret = false;
            Param.ParamBase p;
            try
            {
                lock (m_Lock)
                {
                    p = m_Params.Find(x => x.GetParamKey() == key);
                }
                ret = p.GetEnable();
            }
            catch
            {
                throw new KeyNotFoundException("No such a Parameter key in ModelBase.ToString(" + key + ")");
            }
            return ret;
        }

        /// <summary>
		/// 指定したキーパラメータを不可の状態に設定
		/// </summary>
		/// <param name="key">キー</param>
        public string SetDisableParam(string key)
        {
            // Same result and exception behaviour as SetEnableParam, with the parameter set to
            // disabled.
            string ret = "No Error";
            Param.ParamBase p;
            try
            {
                lock (m_Lock)
                {
                    p = m_Params.Find(x => x.GetParamKey() == key);
                }
                p.SetEnable(false);
            }
            catch
            {
                throw new KeyNotFoundException("No such a Parameter key in ModelBase.ToString(" + key + ")");
            }
            return ret;
        }

        /// <summary>
        /// トランザクション処理を登録
        /// </summary>
        /// <param name="transaction"></param>
        public void AddTransaction(Transaction.TransactionInterface transaction)
        {
            // Duplicate keys are not rejected; ExecuteTransaction runs the first transaction added
            // under a given key.
            lock (m_Lock)
            {
                m_TransactionList.Add(transaction);
            }
        }

        /// <summary>
        /// トランザクション処理の実行
        /// </summary>
        /// <param name="transactionKey"></param>
        public void ExecuteTransaction(string transactionKey)
        {
            Transaction.TransactionInterface transaction;
            lock (m_Lock)
            {
                transaction = m_TransactionList.Find(tran => tran.Key == transactionKey);
            }
            if (transaction == null)
                throw new KeyNotFoundException("No such a Transaction key in ModelBase.ExecuteTransaction(): " + transactionKey);

            // Execute runs after the lock is released, so a long transaction does not keep m_Lock
            // held; an unknown key throws before anything runs.
            transaction.Execute();
        }

        /// <summary>
        /// パラメータの有効／無効の状態を記憶
        /// </summary>
        public void StoreParamsEnable()
        {
            // Same effect as StoreEnableParams, but it locks per parameter, so other threads can
            // reach the list between parameters.
            int l;
            lock (m_Lock)
            {
                l = m_Params.Count;
            }
            for (int i = 0; i < l; i++)
            {
                Param.ParamBase p;
                lock (m_Lock)
                {
                    p = m_Params[i];
                    l = m_Params.Count;
                }
                p.StoreEnable();
            }
        }

        /// <summary>
        /// パラメータの有効／無効の状態を（記憶していたものに）戻す
        /// </summary>
        public void RecallParamsEnable()
        {
            // Same effect as RecallEnableParams, locking per parameter.
            int l;
            lock (m_Lock)
            {
                l = m_Params.Count;
            }
            for (int i = 0; i < l; i++)
            {
                Param.ParamBase p;
                lock (m_Lock)
                {
                    p = m_Params[i];
                    l = m_Params.Count;
                }
                p.RecallEnable();
            }
        }

        /// <summary>
        /// Unit整定前処理(デフォルトの処理無し、派生クラスで個別に仮想関数の定義)
        /// </summary>
        public virtual void BeforeAdjustedUnitProc()
        {

        }

        /// <summary>
        /// Unit同士の同期関係を調整します(デフォルトの処理無し、派生クラスで個別に仮想関数の定義)
        /// </summary>
        public virtual void SyncWithAdjustedUnit()
        {

        }

        /// <summary>
        /// XMLElementの中身をチェックして、セットアップファイルのバージョンチェックをする(デフォルトは常にTrue)
        /// ユニット単位でFalseをCheckしてコールダイアログを開いて、ユーザーに通知しない限りは整定を掛けない(FALSEがあった場合は、FALSEを発生したユニットは次回Appを起動するまでセットアップファイルへの保存を行わない)
        /// </summary>
        /// <param name="elemModel"></param>
        public virtual bool CheckXml(XmlElement elemModel)
        {
            // The base accepts any element without inspecting it.
            return true;
        }

        /// <summary>
        /// ModelBaseが保持しているListからkey属性を持つParamBaseを検索し、複製を出力する
        /// </summary>
        /// <param name="key">Param.key属性</param>
        /// <param name="elemModel">パラメータセットを取得するelements</param>
        /// <returns>複製した新規オブジェクト(InstanceReferも良い。)</returns>
        public Param.ParamBase DuplicateParam(string key, XmlElement elemModel)
        {
            // Works on a copy: the found parameter is deep-cloned, reset with SetDefault, and then
            // given the saved values of the first child of elemModel whose name equals key. With
            // no such child the clone keeps its defaults, and an unknown key returns null before
            // elemModel is touched.
            Param.ParamBase param = GetParam(key);

            if (param == null)
            {
                return null;
            }

            Param.ParamBase paramBaseClone = param.DeepClone(); // ParamBaseの新規オブジェクトを作成
            paramBaseClone.SetDefault();    // ユーザー入力してある設定をデフォルト値でセット...

            // Step. 設定をXmlファイルからParamBaseへセットする
            for (XmlElement el = (XmlElement)elemModel.FirstChild; el != null; el = (XmlElement)el.NextSibling )
            {
                if (key == el.Name)
                {
                    paramBaseClone.DecodeXml(el); // ParamBaseの新規オブジェクトをセットアップファイルの設定にSetup
                    break;
                }
            }
            
            // 設定した新規オブジェクトを返します
            return paramBaseClone;
        }

        /// <summary>
        /// 機器同期時に扱う1コマンド分の情報を保持するクラス
        /// </summary>
        private class SyncCommand
        {
            /// <summary>
            /// Fixed after construction. Parameters holds every parameter whose command text went
            /// into Command, so a merged command can ask each of them whether to excuse an
            /// exception.
            /// </summary>
            public SyncCommand(string command, Param.ParamBase.ModType moduleType, int wait, Param.ParamBase[] parameters)
            {
                Command = command;
                ModuleType = moduleType;
                Wait = wait;
                Parameters = parameters;
            }

            public string Command { get; private set; }
            public Param.ParamBase.ModType ModuleType { get; private set; }
            public int Wait { get; private set; }
            public Param.ParamBase[] Parameters { get; private set; }
        }

        /// <summary>
        /// 機器同期時に使用するSyncCommandを保持するクラス
        /// </summary>
        private class SyncCommandList : List<SyncCommand>
        {
            /// <summary>
            /// バッファ内のコマンドを結合してコマンドを間引きます
            /// </summary>
            public void Compaction()
            {
                // Walks the sorted list, appending each command to the current group with "; "
                // while the module stays the same and opening a new group when it changes. The
                // merged wait is the largest one, and the parameter arrays are concatenated.
                var list = new SyncCommandList();
                string command = "";
                Param.ParamBase.ModType moduleType = Param.ParamBase.ModType.NONE;
                int wait = 0;
                List<Param.ParamBase> parameters = new List<Param.ParamBase>();
                for (int i = 0; i < Count; i++)
                {
                    if (this[i].ModuleType != moduleType)
                    {
                        if (command != "")
                        {
                            list.Add(new SyncCommand(command, moduleType, wait, parameters.ToArray()));
                        }
                        moduleType = this[i].ModuleType;
                        command = this[i].Command;
                        wait = this[i].Wait;
                        parameters.Clear();
                        parameters.AddRange(this[i].Parameters);
                    }
                    else
                    {
                        if (command != "")
                        {
                            command += "; ";
                        }
                        command += this[i].Command;
                        wait = Math.Max(wait, this[i].Wait);
                        parameters.AddRange(this[i].Parameters);
                    }

                    // A group is flushed as soon as its text passes 500 characters, so the limit
                    // triggers the flush rather than capping the length: pieces of 300 and 250
                    // characters join into 552 and are sent as one. Resetting moduleType to NONE
                    // makes the next command open a fresh group.
                    if (command.Length > 500)
                    {
                        list.Add(new SyncCommand(command, moduleType, wait, parameters.ToArray()));
                        moduleType = Param.ParamBase.ModType.NONE;
                        command = "";
                        wait = 0;
                        parameters.Clear();
                    }
                }
                // The last open group is added after the loop, and the list's own contents are
                // then replaced with the merged commands.
                if (command != "")
                {
                    list.Add(new SyncCommand(command, moduleType, wait, parameters.ToArray()));
                }

                Clear();
                AddRange(list);
            }
        }

        /// <summary>
        /// Only four distinct values exist, 0 to 3, and every other member is an alias of one of
        /// them, so code comparing SyncType values cannot tell aliases apart, and Enum.ToString on
        /// a shared value may return any of its names.
        /// </summary>
        public enum SyncType
        {
            Off = 0,        // 同期しない
            OffExceptInit,  // 初期化時以外は同期しない
            OnExceptInit,   // 初期化時は同期しない
            On,             // 同期する

            // The models' own names for these policies.
            None = Off, NONE = Off, No = Off, NO_SYNC = Off, IgnoreUnknown = Off,
            NotSpecified = Off, Undefined = Off, Default = Off, DEFAULT = Off, Closed = Off,
            INDEPENDENT = Off, Individual = Off, Group = Off, Queue = Off, Check = Off, REG = Off,
            IndirectAccess = Off, XitemSet = Off, GetWithoutReset_PreserveResult = Off,
            CYLATRO = Off, PARAM_SYNC_CHANGED = Off,
            ONCE = OffExceptInit, INITIAL_AND_EACH_START = OffExceptInit,
            Both = On, BOTH = On, ALWAYS = On, All = On, All_Input_Output = On, Sync = On,
            WithUnit = On, ToUnit = On, FromUnit = On, AdjustedUnit = On, UnitAndAdjustedUnit = On,
            AdjChild = On, Share = On, PowerAfter = On, TX_PARAM = On, USB_FX3 = On,
            PollingAndExclusive = On, Async = On, BothWay = On, CommonChild = On,
            // Model_SeqUSB: synced, its SyncWithUnit deriving the rates again afterwards.
            Ignore = On
        }
    }

}
