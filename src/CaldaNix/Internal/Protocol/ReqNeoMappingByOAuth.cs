using System;
using System.IO;
using System.Net;

using CaldaNix.Internal.XDR.Translator;
using CaldaNix.Internal.XDR;

namespace CaldaNix.Internal.Protocol
{
    /// <summary>
    /// 닷지볼 게임에서 사용하는 OAuth 로그인 시 정보 매핑 요청 메세지를 정의 한다
    /// </summary>
    public sealed class ReqNeoMappingByOAuth : IMessage
    {
        /// <summary>
        /// 메시지ID
        /// </summary>
        public const int nMsgID = 36067370;

        /// <summary>				
        /// 메시지가 인코딩 될 때 mld 를 제외할지 포함할지 설정				
        /// 1) 메시지 인코딩/디코딩 시 메시지를 Record 형식으로 처리하여 필드 앞뒤에 byte 값을 추가한다				
        ///    -> 다른 구조의 메시지를 사용하여 인코딩/디코딩 작업을 하더라도 에러 발생 가능성을 줄인다				
        /// 2) Multi 형식 메시지의 경우 bSubMessageFlag = true 로 지정하여 messageld 는 multi 쪽에 인코딩되므로, 제외한다. 				
        /// </summary>
        private bool bSubMessageFlag;

        /// <summary> serviceDomain </summary>
		public string serviceDomain;

		/// <summary> ouath 제공자 정보 </summary>
		public string oAuthProvider;

        /// <summary> clientID </summary>
		public string clientID;

        /// <summary> clientUUID </summary>
        public string clientUUID;

        /// <summary> 게임 식별번호 </summary>
        public int gameNo;

        /// <summary> 호출 경로(버전 정보, Android, iOS, Window 로 구분] </summary>
        public string endpoint;

        /// <summary> accessToken </summary>
		public string token;

        /// <summary> reserved </summary>
        public string reserved;

        /// <summary> ReqHeader 타입 header.</summary>
        public ReqHeader           header = new ReqHeader();

        /// <summary> NeoLoginReqOAuthProfile 타입 oAuthProfile.</summary>
        public NeoLoginReqOAuthProfile    oAuthProfile = new NeoLoginReqOAuthProfile();

        /// <summary> NeoLoginReqOAuthData 타입 oAuthData.</summary>
        public NeoLoginReqOAuthData       oAuthData = new NeoLoginReqOAuthData();

        /// <summary> NeoLoginReqBiData 타입 biData.</summary>
        public NeoLoginReqBiData          biData = new NeoLoginReqBiData();

        /// <summary>		
        /// 생성자		
        /// </summary>
        public ReqNeoMappingByOAuth() 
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
            return("ReqNeoMappingByOAuth");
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

            length += Serializer.GetMessageLength(header);
            length += Serializer.GetStringLength(serviceDomain, "utf-8");

            length += Serializer.GetStringLength(oAuthProvider, "utf-8");

            length += Serializer.GetStringLength(clientID, "utf-8");

            length += Serializer.GetStringLength(clientUUID, "utf-8");

            length += Serializer.GetIntLength(gameNo);

			length += Serializer.GetStringLength(endpoint, "utf-8");

            length += Serializer.GetStringLength(token, "utf-8");

            length += Serializer.GetStringLength(reserved, "utf-8");

            length += Serializer.GetMessageLength(oAuthProfile);

            length += Serializer.GetMessageLength(oAuthData);

            length += Serializer.GetMessageLength(biData);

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

            Serializer.SaveMessage(stream, header);

            Serializer.SaveString(stream, serviceDomain, "utf-8");

            Serializer.SaveString(stream, oAuthProvider, "utf-8");

            Serializer.SaveString(stream, clientID, "utf-8");

            Serializer.SaveString(stream, clientUUID, "utf-8");

            Serializer.SaveInt(stream, gameNo);

            Serializer.SaveString(stream, endpoint, "utf-8");

            Serializer.SaveString(stream, token, "utf-8");

			Serializer.SaveString(stream, reserved, "utf-8");

            Serializer.SaveMessage(stream, oAuthProfile);

            Serializer.SaveMessage(stream, oAuthData);

            Serializer.SaveMessage(stream, biData);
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
                    throw (new XDRException("ReqNeoMappingByOAuth.Load() - Invalid message identifier"));
                }
            }

            Serializer.LoadMessage(stream, header);

            serviceDomain = Serializer.LoadString(stream, "utf-8");

            oAuthProvider = Serializer.LoadString(stream, "utf-8");

            clientID = Serializer.LoadString(stream, "utf-8");

            clientUUID = Serializer.LoadString(stream, "utf-8");

            gameNo = Serializer.LoadInt(stream);

            endpoint = Serializer.LoadString(stream, "utf-8");

            token = Serializer.LoadString(stream, "utf-8");

			reserved = Serializer.LoadString(stream, "utf-8");

            Serializer.LoadMessage(stream, oAuthProfile);

            Serializer.LoadMessage(stream, oAuthData);

            Serializer.LoadMessage(stream, biData);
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
