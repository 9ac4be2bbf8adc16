/*
 * Reply message that carries a header, a list of member numbers and a map from member number to
 * ProfileOnline entry, serialized in that order. Each collection is written as an Int32 element
 * count in network byte order, followed by its elements. Load rebuilds both collections from those
 * counts. GetLength, Save and Load must stay in step field for field, and the sub-message flag
 * controls whether the identifier prefix is present.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;

using CaldaNix.Internal.XDR;
using CaldaNix.Internal.XDR.Translator;
using declaration = CaldaNix.Internal.DeclarationYYPKR;

namespace CaldaNix.Internal.Protocol
{
	/// <summary>
	/// Message identifier : 154638890
	
	/// </summary>
	public sealed class AnsGetProfileOnlineList : IMessage
	{
		public const int nMsgID = 154638890;

		private bool bSubMessageFlag;

		public AnsGetProfileOnlineList()
		{
			this.bSubMessageFlag = false;
		}
	 
		public override int GetID()
		{
			return nMsgID;
		}
	 
		public override String GetName()
		{
			return "AnsGetProfileOnlineList";
		}

		/// <summary>
		/// Message header containing service variables, must be specified.
		/// </summary>
		public AnsHeader header = new AnsHeader();/*must be specified*/

		/// <summary>
		/// 맴버 번호 리스트.
		/// </summary>
		public List<long> memberNoList = new List<long>();/*맴버 번호 리스트.*/

		/// <summary>
		/// 온라인 정보 맵.
		/// </summary>
		public Dictionary<long, ProfileOnline> profileMap = new Dictionary<long, ProfileOnline>();/*온라인 정보 맵.*/

		public override int GetLength()
		{
			int __nLength = 0;

			if (!this.bSubMessageFlag)
				__nLength += Serializer.GetIntLength(nMsgID);

			__nLength += Serializer.GetMessageLength(header);
			// Four bytes for the Int32 count that Save writes before the list; for example, three
			// members add 4 plus three long lengths.
			__nLength += 4;
			foreach (long memberNoListElement in memberNoList)
			{
				__nLength += Serializer.GetLongLength(memberNoListElement);
			}
			__nLength += 4;
			// Each map entry costs its long key plus whatever GetMessageLength reports for the
			// ProfileOnline value.
			foreach (KeyValuePair<long, ProfileOnline> profileMapKV in profileMap)
			{
				__nLength += Serializer.GetLongLength(profileMapKV.Key);
				__nLength += Serializer.GetMessageLength(profileMapKV.Value);
			}
			return __nLength;
		}

		public override void Save(BinaryWriter __cOutputStream)
		{
			if (!this.bSubMessageFlag)
				__cOutputStream.Write(IPAddress.HostToNetworkOrder(nMsgID));

			Serializer.SaveMessage(__cOutputStream, header);
			// The count goes first so Load knows how many elements to read; an empty list writes
			// just the count 0.
			__cOutputStream.Write(IPAddress.HostToNetworkOrder(memberNoList.Count));
			foreach (long memberNoListElement in memberNoList)
			{
				Serializer.SaveLong(__cOutputStream, memberNoListElement);
			}
			__cOutputStream.Write(IPAddress.HostToNetworkOrder(profileMap.Count));
			foreach (KeyValuePair<long, ProfileOnline> profileMapKV in profileMap)
			{
				Serializer.SaveLong(__cOutputStream, profileMapKV.Key);
				Serializer.SaveMessage(__cOutputStream, profileMapKV.Value);
			}
		}

		public override void Load(BinaryReader __cInputStream)
		{
			if (!this.bSubMessageFlag)
			{
				int __nMsgType = IPAddress.NetworkToHostOrder(__cInputStream.ReadInt32());
				if (nMsgID != __nMsgType)
				{
					throw new XDRException("AnsGetProfileOnlineList.Load() - Invalid message identifier");
				}
			}

			Serializer.LoadMessage(__cInputStream, header);
			// Clearing first lets a reused instance be loaded again without keeping entries from a
			// previous message.
			memberNoList.Clear();
			// A zero or negative count makes the loop read no elements.
			int memberNoList_i = IPAddress.NetworkToHostOrder(__cInputStream.ReadInt32());
			for (int memberNoList_j = 0; memberNoList_j < memberNoList_i; ++memberNoList_j)
			{
				long memberNoListElement = Serializer.LoadLong(__cInputStream);
				memberNoList.Add(memberNoListElement);
			}
			profileMap.Clear();
			int profileMap_i = IPAddress.NetworkToHostOrder(__cInputStream.ReadInt32());
			for (int profileMap_j = 0; profileMap_j < profileMap_i; ++profileMap_j)
			{
				long profileMapK = Serializer.LoadLong(__cInputStream);
				// A fresh ProfileOnline is created per entry so map values never share one object.
				// Dictionary.Add throws ArgumentException if a key repeats in the stream.
				ProfileOnline profileMapV = new ProfileOnline();
				Serializer.LoadMessage(__cInputStream, profileMapV);
				profileMap.Add(profileMapK, profileMapV);
			}
		}

		public override void SetSubMessageFlag(bool bSubMessageFlag)
		{
			this.bSubMessageFlag = bSubMessageFlag;
		}

		public override bool GetSubMessageFlag()
		{
			return this.bSubMessageFlag;
		}

	}
}
