/*
 * Holds the IP address and MAC address strings of one computer and carries them to and from XML
 * through the DataModelsBase serializer. XmlSerialize and XmlDeserialize only forward to the base
 * class, Clone copies both fields into a fresh instance, and Equals compares the two fields with
 * null treated as a value of its own.
 */
using System;
using DRADEVIO.OpenAPISDK.CommonLibrary.IF;

namespace DRADEVIO.OpenAPISDK.MessageSetup4_0Library.IF.AddressInfoNS
{
    /// <summary>
    /// 配置・保存フォルダで指定したコンピュータに関する情報
    /// </summary>
    public class AddressInfo : DataModelsBase
    {
        /// <summary>
        /// Both fields start null and stay null until set, and the properties store and return them
        /// with no check or conversion.
        /// </summary>
        private string m_IPAddress;
        private string m_MacAddress;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AddressInfo()
        {
        }

        /// <summary>
        /// XMLシリアライズの呼び出し用関数
        /// </summary>
        /// <returns>シリアライズデータ</returns>
        public String XmlSerialize()
        {
            return base.XmlSerialize();
        }

        /// <summary>
        /// XMLデシリアライズの呼び出し用関数
        /// </summary>
        /// <param name="s">デシリアライズデータ</param>
        /// <returns>読み込んだAddressInfoのデータクラス</returns>
        public AddressInfo XmlDeserialize(string s)
        {
            // The base result is cast back to AddressInfo, so if the base returns an object of
            // another type the cast throws InvalidCastException.
            return (AddressInfo)base.XmlDeserialize(s);
        }

        /// <summary>
        /// コピーを作成して返す関数
        /// </summary>
        /// <returns>コピー成功時：複製データ
        /// コピー失敗時：nullを返す</returns>
        public AddressInfo Clone()
        {
            // Strings are immutable, so sharing their references keeps the copy unaffected when a
            // property on this object is set later.
            AddressInfo destObj = new AddressInfo();
            destObj.m_IPAddress = m_IPAddress;
            destObj.m_MacAddress = m_MacAddress;
            return destObj;
        }

        /// <summary>
        /// 指定されたオブジェクトをメンバの値を比較して、同等であれば true を返します。
        /// </summary>
        /// <param name="obj">比較対象のAddressInfo</param>
        /// <returns>AddressInfoが一致した場合：true
        /// AddressInfo不一致の場合：false</returns>
        public bool Equals(AddressInfo obj)
        {
            if (obj != null)
            {
                // Null counts as a value here: two nulls match, but null against any string, even
                // an empty one, makes the objects differ.
                if (((null == m_IPAddress) && (null != obj.IPAddress)) || 
                    ((null != m_IPAddress) && (null == obj.IPAddress)))
                {
                    return false;
                }
                // string.Equals compares ordinally and is case-sensitive, so "AA-BB" and "aa-bb"
                // do not match.
                if ((null != m_IPAddress) && (null != obj.IPAddress) && (!obj.IPAddress.Equals(m_IPAddress)))
                {
                    return false;
                }
                
                if (((null == m_MacAddress) && (null != obj.MacAddress)) || 
                    ((null != m_MacAddress) && (null == obj.MacAddress)))
                {
                    return false;
                }
                if ((null != m_MacAddress) && (null != obj.MacAddress) && (!obj.MacAddress.Equals(m_MacAddress)))
                {
                    return false;
                }

                return true;
            }
            return false; // 対象がnullだったら不一致
        }

        /// <summary>
        /// IP address[mandatory]
        /// </summary>
        public String IPAddress
        {
            set { m_IPAddress = value; }
            get { return m_IPAddress; }
        }

        /// <summary>
        /// Mac address[optional]
        /// </summary>
        public String MacAddress
        {
            set { m_MacAddress = value; }
            get { return m_MacAddress; }
        }
    }
}
