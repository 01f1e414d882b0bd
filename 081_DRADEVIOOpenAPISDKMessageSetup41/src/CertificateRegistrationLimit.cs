/*
 * Holds two optional certificate strings with no validation on either. Clone builds a new instance
 * by copying both strings through the property setters. Equals compares two instances field by
 * field, treating two nulls as equal and a null paired with a non-null as different.
 */
using System;
using DRADEVIO.OpenAPISDK.MessageSetup4_10Library.Exceptions;

namespace DRADEVIO.OpenAPISDK.MessageSetup4_10Library.IF.AppResExtGetRemoteSetupNS {
    public class CertificateRegistrationLimit {
        /// <summary>
        /// Both fields start null and stay null until a setter runs; any string is stored exactly
        /// as given.
        /// </summary>
        private string m_DeviceCertificate;
        private string m_ExternalCertificate;

        public CertificateRegistrationLimit() { }

        /// <summary>
        /// Clone  method.
        /// </summary>        
        /// <returns> Returns clone object. </returns>
        public CertificateRegistrationLimit Clone() {
            CertificateRegistrationLimit c = new CertificateRegistrationLimit();
            // Strings are immutable, so sharing the references keeps the clone unaffected by later
            // property changes on this instance.
            c.DeviceCertificate = m_DeviceCertificate;
            c.ExternalCertificate = m_ExternalCertificate;
            return c;
        }

        /// <summary>
        /// Equals method.
        /// </summary>  
        public bool Equals(CertificateRegistrationLimit obj) {
            //Null check
            if (obj != null) {
                //Checks difference DeviceCertificate.
                if ((m_DeviceCertificate == null && obj.DeviceCertificate != null) ||
                    (m_DeviceCertificate != null && obj.DeviceCertificate == null)) {
                    // Exactly one side is null here, so the values differ; when both are null the
                    // next check is skipped and the field counts as equal.
                    return false;
                }
                //Checks difference DeviceCertificate.
                if ((m_DeviceCertificate != null && obj.DeviceCertificate != null) &&
                    (!obj.DeviceCertificate.Equals(m_DeviceCertificate))) {
                    // Both values are non-null; string.Equals compares ordinally, so values
                    // differing only in letter case are unequal.
                    return false;
                }
                //Checks difference ExternalCertificate.
                if ((m_ExternalCertificate == null && obj.ExternalCertificate != null) ||
                    (m_ExternalCertificate != null && obj.ExternalCertificate == null)) {
                    return false;
                }
                //Checks difference ExternalCertificate.
                if ((m_ExternalCertificate != null && obj.ExternalCertificate != null) &&
                    (!obj.ExternalCertificate.Equals(m_ExternalCertificate))) {
                    return false;
                }
                //No differences found.
                return true;
            } else {
                // A null argument is never equal to an existing instance.
                return false;
            }
        }

        /// <summary>
        /// DeviceCertificate Property.   
        /// </summary> 
        public string DeviceCertificate {
            // The setter stores the value unchecked; Clone and Equals go through these properties
            // on the other instance.
            set { m_DeviceCertificate = value; }
            get { return m_DeviceCertificate; }
        }
        /// <summary>
        /// ExternalCertificate Property.   
        /// </summary> 
        public string ExternalCertificate {
            set { m_ExternalCertificate = value; }
            get { return m_ExternalCertificate; }
        }
    }
}
