/*
 * DealMessage returns a newly allocated, empty list of byte arrays on every call, whatever buffer
 * it is given.
 */
using System;
using System.Collections.Generic;

namespace UnityEngineEx.Net
{
	//封包拆包处理
	internal class MSGPackage
	{
		//将传进来的字节流存储，并将解析完的字节流返回
        public static List<Byte[]> DealMessage(Byte[] buffer)
		{
			List<byte[]> lstData = new List<Byte[]>();	//返回的数据

			return lstData;
		}
	}
}
