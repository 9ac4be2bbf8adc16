using System;
using System.IO;
using System.Net;

using CaldaNix.Internal.XDR.Translator;
using CaldaNix.Internal.XDR;

namespace CaldaNix.Internal.Protocol
{
    /// <summary>
    /// 닷지볼 게임에서 사용하는 OAuth 인증 데이터를 정의 한다
    /// </summary>
    public sealed class ToastLoginReqOAuthData : IMessage
    {
        /// <summary>
        /// 메시지ID
        /// </summary>
        public const int nMsgID = 85725946;

        /// <summary>
        /// 메시지가 인코딩 될 때 mld 를 제외할지 포함할지 설정
        /// 1) 메시지 인코딩/디코딩 시 메시지를 Record 형식으로 처리하여 필드 앞뒤에 byte 값을 추가한다
        ///    -> 다른 구조의 메시지를 사용하여 인코딩/디코딩 작업을 하더라도 에러 발생 가능성을 줄인다
        /// 2) Multi 형식 메시지의 경우 bSubMessageFlag = true 로 지정하여 messageld 는 multi 쪽에 인코딩되므로, 제외한다. 
        /// </summary>
        private bool bSubMessageFlag;		

        public int version;
        public string verifier;
        public string consumerKey;
        public string nonce;
        public string signatureMethod;
        public string signature;
        public string token;
        public string timestamp;
        public string tokenSecret;
        public string consumerKeySecret;
        public string refreshToken;
        public long tokenExpireTime;
        public string reserved;

        /// <summary>
        /// 생성자
        /// </summary>
        public ToastLoginReqOAuthData() 
		{
            this.bSubMessageFlag = false;
        }

        /// <sumary>
        /// 메시지의 ID 정보를 확인
        /// </summary>
        public override int GetID()
        {
            return(nMsgID);
        }

        /// <sumary>
        /// 메시지의 이름 정보를 확인
        /// </summary>
        public override String GetName()
        {
            return("ToastLoginReqOAuthData");
        }

        /// <summary>
        /// 메시지가 추가될 때 서브 메시지 처리를 위하여 MID 를 제외한다
        /// </summary>
        public override int GetLength()
        {
            int length = 0;

            if (!bSubMessageFlag)
            {
                length += Serializer.GetIntLength(nMsgID);
            }

            length += Serializer.GetIntLength(version);

            length += Serializer.GetStringLength(verifier, "utf-8");

            length += Serializer.GetStringLength(consumerKey, "utf-8");

            length += Serializer.GetStringLength(nonce, "utf-8");

            length += Serializer.GetStringLength(signatureMethod, "utf-8");

            length += Serializer.GetStringLength(signature, "utf-8");

            length += Serializer.GetStringLength(token, "utf-8");

            length += Serializer.GetStringLength(timestamp, "utf-8");

            length += Serializer.GetStringLength(tokenSecret, "utf-8");

            length += Serializer.GetStringLength(consumerKeySecret, "utf-8");

            length += Serializer.GetStringLength(refreshToken, "utf-8");

            length += Serializer.GetLongLength(tokenExpireTime);

            length += Serializer.GetStringLength(reserved, "utf-8");

            return(length);
        }

        /// <sumary>
        /// 서브 메시지 처리를 위한 MID 삭제
        /// </summary>
        public override void Save(BinaryWriter stream)
        {
            /// 서버와 협의 된 메시지 ID
            if (!bSubMessageFlag)
            {
                stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
            }

            Serializer.SaveInt(stream, version);

            Serializer.SaveString(stream, verifier, "utf-8");

            Serializer.SaveString(stream, consumerKey, "utf-8");

            Serializer.SaveString(stream, nonce, "utf-8");

            Serializer.SaveString(stream, signatureMethod, "utf-8");

            Serializer.SaveString(stream, signature, "utf-8");

            Serializer.SaveString(stream, token, "utf-8");

            Serializer.SaveString(stream, timestamp, "utf-8");

            Serializer.SaveString(stream, tokenSecret, "utf-8");

            Serializer.SaveString(stream, consumerKeySecret, "utf-8");

            Serializer.SaveString(stream, refreshToken, "utf-8");

            Serializer.SaveLong(stream, tokenExpireTime);

            Serializer.SaveString(stream, reserved, "utf-8");
        }

        /// <sumary>
        /// 서브 메시지 처리를 위한 MID 삭제
        /// </summary>
        public override void Load(BinaryReader stream)
        {
            /// 서버와 협의 된 메시지 ID
            if (!bSubMessageFlag)
            {
                int mid = IPAddress.NetworkToHostOrder(stream.ReadInt32());
                /// 메시지 타입이 다른 경우 예외 발생
                if (nMsgID != mid)
                {
                    throw (new XDRException("ToastLoginReqOAuthData.Load() - Invalid message identifier"));
                }
            }

            version = Serializer.LoadInt(stream);

            verifier = Serializer.LoadString(stream, "utf-8");

            consumerKey = Serializer.LoadString(stream, "utf-8");

            nonce = Serializer.LoadString(stream, "utf-8");

            signatureMethod = Serializer.LoadString(stream, "utf-8");

            signature = Serializer.LoadString(stream, "utf-8");

            token = Serializer.LoadString(stream, "utf-8");

            timestamp = Serializer.LoadString(stream, "utf-8");

            tokenSecret = Serializer.LoadString(stream, "utf-8");

            consumerKeySecret = Serializer.LoadString(stream, "utf-8");

            refreshToken = Serializer.LoadString(stream, "utf-8");

            tokenExpireTime = Serializer.LoadLong(stream);

            reserved = Serializer.LoadString(stream, "utf-8");
        }

        /// <summary>
        /// 메시지를 Encapsulation 할 경우 mld 값을 제외 시키기 위한 플래그 설정
        /// </summary>
        public override void SetSubMessageFlag(bool bSubMessageFlag)
        {
            /// 메시지가 인코딩 될 때 mld 를 제외할지 포함할지 설정
            this.bSubMessageFlag = bSubMessageFlag;
        }

        /// <summary>
        /// 메시지 Encapsulation 여부를 확인
        /// </summary>
        public override bool GetSubMessageFlag() 
		{
            return(bSubMessageFlag);
		}
    }

}
