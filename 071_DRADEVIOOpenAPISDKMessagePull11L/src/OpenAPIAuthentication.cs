/*
 * Holds a user name and password pair for authentication, and lets callers copy it with Clone and
 * compare two pairs field by field with Equals. Either field may be null.
 */
using System;

namespace DRADEVIO.OpenAPISDK.MessagePull1_1Library.IF.DeviceCommunicationSettingNS
{
    /// <summary>
    /// 認証処理
    /// </summary>
    public class OpenAPIAuthentication
    {

        /// <summary>
        /// ユーザー名
        /// </summary>
        private String m_UserName;

        /// <summary>
        /// パスワード
        /// </summary>
        private String m_Password;
        #region プロパティ
        /// <summary>
        /// ユーザー名を取得・設定します。
        /// <seealso cref="UserName"/>
        /// </summary>
        public String UserName
        {
            get { return m_UserName; }
            set { m_UserName = value; }
        }

        /// <summary>
        /// パスワードを取得・設定します。
        /// <seealso cref="Password"/>
        /// </summary>
        public String Password
        {
            get { return m_Password; }
            set { m_Password = value; }
        }
        #endregion

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public OpenAPIAuthentication()
        {
        }


        /// <summary>
        /// オブジェクトを複製します。
        /// </summary>
        /// <returns>複製されたOpenAPIAuthenticationクラスのオブジェクト</returns>
        public OpenAPIAuthentication Clone()
        {
            // The copy gets the same string references; since strings are immutable, later
            // property changes on either object do not affect the other.
            OpenAPIAuthentication clone = new OpenAPIAuthentication();
            clone.UserName = m_UserName;
            clone.Password = m_Password;
            return clone;
        }

        /// <summary>
        /// 格納されている値が引数と同じであるか判定します。
        /// </summary>
        /// <param name="obj">比較するOpenAPIAuthentication</param>
        /// <returns>同じ場合true、同じではない場合false</returns>
        public Boolean Equals(OpenAPIAuthentication obj)
        {
            // A null argument is never equal, so Equals(null) returns false.
            if (null != obj)
            {
                // Exactly one side null means different; both null counts as a match and falls
                // through to the password check.
                if (null == m_UserName && null != obj.UserName ||
                    null != m_UserName && null == obj.UserName)
                {
                    return false;
                }
                else if (null != m_UserName && null != obj.UserName &&
                    !obj.UserName.Equals(m_UserName))
                {
                    return false;
                }
                // Same null rules as the user name: both null match, one null does not.
                if (null == m_Password && null != obj.Password ||
                    null != m_Password && null == obj.Password)
                {
                    return false;
                }
                else if (null != m_Password && null != obj.Password &&
                    !obj.Password.Equals(m_Password))
                {
                    return false;
                }
                // Reached only when both fields match, each being either null on both sides or
                // equal text.
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
