/*
 * Computes a password hash: SHA-1 of the UTF-8 password, SHA-1 again of that 20-byte digest, then
 * '*' followed by 40 uppercase hex digits. A self-contained SHA-1 works on a SHA1_CONTEXT passed
 * by ref. mysql_sha1_reset loads the starting words, mysql_sha1_input buffers bytes and compresses
 * each full 64-byte block through SHA1ProcessMessageBlock, and mysql_sha1_result pads once through
 * SHA1PadMessage and writes the big-endian digest. Calls must go reset, input, result, and input
 * after a result is refused until the next reset. my_make_scrambled_password runs this twice over
 * one 42-byte buffer, which EncryptData turns into the returned string.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Runtime.InteropServices;

namespace UnityEngineEx.Net
{
	/// <summary>
	///     要加密字符串 
	///     MYSQL密码加密类
	/// </summary>
	/// <remarks>
	///     密码查询语句：
	///       SELECT PASSWORD(tableName.passwordColumnName) FROM tableName  ;
	/// </remarks>
	public class CMySqlPWEncrypt
	{

		/// <summary>
		/// Prefix written at position 0 of the result, ahead of the 40 hex digits.
		/// </summary>
		private string PVERSION41_CHAR = "*";   
		/// <summary>
		/// Only the first 16 characters are ever indexed, since a nibble is 0 to 15.
		/// </summary>
		private string _dig_vec_upper = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
		
		/////////////
		// Public //
		///////////
		
		#region 加密
		/// <summary>
		/// 密码加密
		/// </summary>
		/// <param name="pszSrcData"></param>
		/// <returns></returns>
		public String EncryptData(String pszSrcData)
		{
            // 1 prefix character, 40 hex digits and the terminating zero written by octet2hex make
            // 42 bytes.
            byte[] pszEncrypData = new byte[42];
			byte[] pszPlainText = Encoding.UTF8.GetBytes(pszSrcData);
			my_make_scrambled_password(pszEncrypData, pszPlainText, pszPlainText.Length);

			// Removing the trailing zero byte leaves 41 characters: '*' plus 40 uppercase hex
			// digits. An empty password still yields a result, the double hash of the empty
			// message.
			return Encoding.ASCII.GetString(pszEncrypData).TrimEnd('\0');
		}
		#endregion
			
	//////////////
	// Private //
	////////////
		
		#region key 配置

		private static readonly UInt32[] sha_const_key = new uint[] 
		{
			0x67452301,
			0xefcdab89, 
			0x98badcfe, 
			0x10325476, 
			0xc3d2e1f0
		}; 
		
		/// <summary>
		/// One constant per group of 20 steps in SHA1ProcessMessageBlock.
		/// </summary>
		private static readonly UInt32[] K = new uint[]
		{              // Constants defined in SHA-1   
			0x5A827999,
			0x6ED9EBA1,
			0x8F1BBCDC,
			0xCA62C1D6
		};

		#endregion

		#region 辅助

		/// <summary>
		/// Also the byte count fed into the second hash pass.
		/// </summary>
		private const int SHA1_HASH_SIZE = 20;        // Hash size in bytes
		private enum sha_result_codes
		{
			SHA_SUCCESS			= 0,
			SHA_NULL			= 1,
			SHA_INPUT_TOO_LONG	= 2,
			SHA_STATE_ERROR		= 3 
		}  
		/// <summary>
		/// The arrays are references, so a freshly created context has null arrays;
		/// my_make_scrambled_password allocates them before reset. Passing the struct by ref is
		/// what carries Length, the index and the flags from call to call.
		/// </summary>
		private struct SHA1_CONTEXT
		{   
			public UInt64          Length;          /* Message length in bits      */   
			[MarshalAs(UnmanagedType.ByValArray,SizeConst=5)]   
			public UInt32[]        Intermediate_Hash;     /* Message Digest  */   
			public int             Computed;        /* Is the digest computed?     */   
			public int             Corrupted;        /* Is the digest corruped?     */   
			public Int16           Message_Block_Index;       /* Index into message block array   */   
			[MarshalAs(UnmanagedType.ByValArray,SizeConst=64)]   
			public Byte[]          Message_Block;      /* 512-bit message blocks      */   
		}
	
		#endregion

		#region 实现

		/// <summary>
		/// Rotates left by bits; callers use only 1, 5 and 30. Example: 0x80000001 rotated by 1
		/// gives 0x00000003.
		/// </summary>
		private uint SHA1CircularShift(int bits, uint word)
		{
			return (((word) << (bits)) | ((word) >> (32-(bits))));
		}

		private void bzero(Byte[] x, Int32 index, Int32 size)
		{
			for(Int32 end = index + size; index < end; index++)
			{
				x[index] = 0;
			}
		}

		/// <summary>
		/// Compresses the 64 buffered bytes into Intermediate_Hash. All 64 bytes must be filled
		/// first, and the method sets Message_Block_Index back to 0 when done.
		/// </summary>
		private void SHA1ProcessMessageBlock(ref SHA1_CONTEXT context)
		{   
			uint[]		   W = new uint[80];                // Word sequence       
			int                i;               // Loop counter   

			/* Initialize the first 16 words in the array W */    
			for(i=0; i<16; i++)   
			{      
				int t = i * 4;    
				// Bytes are read big-endian: block bytes 01 02 03 04 become the word 0x01020304.
				W[i]  = ((uint) context.Message_Block[t]) << 24 & 0xFFFFFFFF;   
				W[i] |= ((uint) context.Message_Block[t+1]) << 16 & 0xFFFFFFFF;   
				W[i] |= ((uint) context.Message_Block[t+2]) << 8 & 0xFFFFFFFF;   
				W[i] |= ((uint) context.Message_Block[t+3]) & 0xFFFFFFFF;
			}
   
			for(i=16; i < 80; i++)   
			{      
				// Expands 16 words to 80; each new word is four earlier words XORed, then rotated
				// left by 1.
				W[i] = SHA1CircularShift(1,W[i-3] ^ W[i-8] ^ W[i-14] ^ W[i-16]);   
			}
   
			uint A = context.Intermediate_Hash[0];   
			uint B = context.Intermediate_Hash[1];   
			uint C = context.Intermediate_Hash[2];   
			uint D = context.Intermediate_Hash[3];   
			uint E = context.Intermediate_Hash[4];
   
			for(i=0; i<20; i++)
			{      
				// Steps 0 to 19 use the choose function: each bit comes from C where B has a 1 and
				// from D where B has a 0.
				uint TEMP = SHA1CircularShift(5,A) + ((B & C) | ((~B) & D)) + E + W[i] + K[0];      
				E = D;      
				D = C;      
				C = SHA1CircularShift(30,B);
				B = A; 
				A = TEMP;
			}
   
			for(i=20; i<40; i++) 
			{      
				uint TEMP = SHA1CircularShift(5, A) + (B ^ C ^ D) + E + W[i] + K[1];      
				E = D;      
				D = C;      
				C = SHA1CircularShift(30, B);      
				B = A; 
				A = TEMP;   
			}
   
			for(i=40; i<60; i++)
			{      
				// Steps 40 to 59 take the bitwise majority of B, C and D.
				uint TEMP = SHA1CircularShift(5, A) + ((B & C) | (B & D) | (C & D)) + E + W[i] + K[2];      
				E = D;      
				D = C;      
				C = SHA1CircularShift(30, B);      
				B = A; 
				A = TEMP;
			}
   
			for(i=60; i<80; i++) 
			{      
				uint TEMP = SHA1CircularShift(5, A) + (B ^ C ^ D) + E + W[i] + K[3];      
				E = D;      
				D = C;      
				C = SHA1CircularShift(30, B);      
				B = A; 
				A = TEMP;   
			}
   
			// Adds this block's result into the running state, so each 64-byte block builds on the
			// ones before it.
			context.Intermediate_Hash[0] += A;   
			context.Intermediate_Hash[1] += B;   
			context.Intermediate_Hash[2] += C;   
			context.Intermediate_Hash[3] += D;   
			context.Intermediate_Hash[4] += E;
   
			context.Message_Block_Index = 0;
		}

		private void SHA1PadMessage(ref SHA1_CONTEXT context)
		{   
			Int32 Message_Block_Index = context.Message_Block_Index;  
			// The length needs bytes 56 to 63 and the 0x80 marker one byte more, so from index 56
			// on there is no room. The marker then goes in this block and the length in an extra
			// block. With 60 buffered bytes, 0x80 goes at 60, zeros at 61 to 63, the block is
			// compressed, and bytes 0 to 55 of the next are zeroed.
			if(Message_Block_Index > 55) /* >= 64 - 9 */   
			{      
				context.Message_Block[Message_Block_Index++] = (byte)(0x80);      
				// Marshal.SizeOf of a byte is 1, so the count is simply the bytes left in the
				// block.
				bzero(context.Message_Block, Message_Block_Index, (Marshal.SizeOf(context.Message_Block[0]) * (64 - Message_Block_Index)));      
				context.Message_Block_Index = 64;
				/* This function sets context->Message_Block_Index to zero */      
				SHA1ProcessMessageBlock(ref context);
				bzero(context.Message_Block, 0, (Marshal.SizeOf(context.Message_Block[0])) * 56);
				context.Message_Block_Index = 56;
			}   
			else   
			{ 
				context.Message_Block[Message_Block_Index++] = (byte)(0x80);      
				// With 3 buffered bytes, 0x80 goes at index 3 and zeros fill 4 to 55.
				bzero(context.Message_Block, Message_Block_Index, (Marshal.SizeOf(context.Message_Block[0]) * (56 - Message_Block_Index)));      
				context.Message_Block_Index = 56;
			}
  
			//Store the message length as the last 8 octets   
			context.Message_Block[56] = (byte)(context.Length >> 56);   
			// Bytes 56 to 63 hold the length in bits, big-endian: a 3-byte message stores 24 in
			// byte 63.
			context.Message_Block[57] = (byte)(context.Length >> 48);   
			context.Message_Block[58] = (byte)(context.Length >> 40);   
			context.Message_Block[59] = (byte)(context.Length >> 32);   
			context.Message_Block[60] = (byte)(context.Length >> 24);   
			context.Message_Block[61] = (byte)(context.Length >> 16);   
			context.Message_Block[62] = (byte)(context.Length >> 8);   
			context.Message_Block[63] = (byte)(context.Length); 
 
			SHA1ProcessMessageBlock(ref context);
		}

		private int mysql_sha1_reset(ref SHA1_CONTEXT context)
		{   
			// Returns the context to the SHA-1 starting state and clears the flags, so it can hash
			// a new message.
			context.Length        = 0;   
			context.Message_Block_Index = 0;   
			context.Intermediate_Hash[0]= sha_const_key[0];   
			context.Intermediate_Hash[1]= sha_const_key[1];   
			context.Intermediate_Hash[2]= sha_const_key[2];   
			context.Intermediate_Hash[3]= sha_const_key[3];   
			context.Intermediate_Hash[4]= sha_const_key[4];   
			context.Computed      = 0;   
			context.Corrupted     = 0; 
			return((int)sha_result_codes.SHA_SUCCESS);
		} // function mysql_sha1_reset   

		/*******************************************************    
		*   Function Name       : mysql_sha1_result
		*                                                           
		*   Descriptions: Return the 160-bit message digest into the    
		*         user's array                
		*                                                          
		*    Returns:                                                    
		*         SHA1 success code.                                 
		*******************************************************/   
		private int mysql_sha1_result(ref SHA1_CONTEXT context, Byte[] Message_Digest)
		{   
			int i;
			if(Message_Digest == null)   
			{      
				return((int)sha_result_codes.SHA_NULL);   
			}
  
			if(context.Corrupted != 0)   
			{      
				return context.Corrupted;   
			}
   
			if(context.Computed == 0)   
			{      
				// Padding happens only on the first result call; later calls skip it and emit the
				// same digest from Intermediate_Hash.
				SHA1PadMessage(ref context);      
				bzero(context.Message_Block, 0, 64);      
				context.Length = 0;    /* and clear length */      
				context.Computed = 1;   
			}
   
			for(i = 0; i < SHA1_HASH_SIZE; i++)   
			{      
				// Writes the five words big-endian: i>>2 picks the word and 8*(3-(i&3)) the byte,
				// so i = 5 takes bits 16 to 23 of word 1.
				Message_Digest[i] = (Byte)((context.Intermediate_Hash[i>>2]) >> 8 * (3 - (i & 0x03)));   
			}
   
			return((int)sha_result_codes.SHA_SUCCESS);
		} // function mysql_sha1_result   

		/*   
		*   Function Name       : mysql_sha1_input  
		*   Descriptions: accepts an array of octets as the next portion   
		*         of the message.                
		*   Parameters:   
		*         message_array:[in]  An array of characters representing the   
		*      next portion of the message.   
		*         length: [in]    The length of the message in message_array   
		*   Returns:   
		*         sha Error Code.   
		**   */   
		private int mysql_sha1_input (ref SHA1_CONTEXT context, Byte[] message_array, int length)
		{   
			// Zero length returns success before the null check, so a null array with length 0 is
			// accepted.
			if(length == 0) 
			{      
				return((int)sha_result_codes.SHA_SUCCESS);   
			}
   
			if(message_array == null) 
			{      
				return((int)sha_result_codes.SHA_NULL);   
			}
   
			// Input after a result call marks the context corrupted with SHA_STATE_ERROR, which
			// only mysql_sha1_reset clears.
			if(context.Computed != 0) 
			{      
				return context.Corrupted = (int)sha_result_codes.SHA_STATE_ERROR;   
			}
   
			if(context.Corrupted != 0) 
			{      
				return context.Corrupted;   
			}
   
			int nIndex = 0;
			while((length--) > 0)   
			{      
				context.Message_Block[context.Message_Block_Index++] = (byte)(message_array[nIndex] & 0xFF);

				context.Length += 8; /* Length is in bits */

				// Length counts bits in 64 bits; wrapping back to 0 is recorded as corruption code
				// 1.
				if(context.Length == 0) 
				{ 
					return context.Corrupted = 1; /* Message is too long */   
				}
      
				// A full block is compressed at once, and SHA1ProcessMessageBlock sets the index
				// back to 0 for the next byte.
				if(context.Message_Block_Index == 64)
				{ 
					SHA1ProcessMessageBlock(ref context);  
				} 
    
				nIndex++;
			}
   
			return((int)sha_result_codes.SHA_SUCCESS);
		}// function mysql_sha1_input 

		/**   
		*   Function Name       : octet2hex  
		*   Descriptions: Encode binary string as hex (printable) chars. Result is  
		*         null-terminated. Calling function should add one byte  
		*         to the destination to accommodate the EOL char  
		*   Parameters:   
		*         to: result string.  
		*   Returns:   
		*         the result buffer as a string.   
		**   */  
		private string octet2hex(Byte[] to, Byte[] str, uint len, int toIndex = 0)   
		{   
			int j = 0;
			int k;  
			for(k = 0; k < (int)len; k++)   
			{
				// Each byte becomes two characters, high nibble first: 0xAB writes 'A' then 'B'.
				to[toIndex + j] = Encoding.ASCII.GetBytes(_dig_vec_upper)[str[k] >> 4];   
				j++;

				to[toIndex + j] = Encoding.ASCII.GetBytes(_dig_vec_upper)[str[k] & 0x0F];   
				j++;  
			}   
			// The zero follows 2*len digits; with toIndex 1 and len 20 it lands at to[41], the
			// last byte of EncryptData's buffer.
			to[toIndex + j] = 0;

			return Encoding.ASCII.GetString(to);
		}// function  

		private void my_make_scrambled_password(byte[] to, byte[] password, int pass_len)
		{
			SHA1_CONTEXT context = new SHA1_CONTEXT();
			context.Message_Block       = new Byte[64];   
			context.Intermediate_Hash = new UInt32[5];
			Byte[] message_digest = new Byte[SHA1_HASH_SIZE];
			mysql_sha1_reset(ref context);   
			mysql_sha1_input(ref context, password, pass_len);   
			// First pass: the 20-byte digest of the password lands in to[0..19], which the second
			// pass reads.
			mysql_sha1_result(ref context, to);   
			mysql_sha1_reset(ref context);   
			// The second pass hashes exactly those 20 digest bytes, not the text.
			mysql_sha1_input(ref context, to, SHA1_HASH_SIZE);   
			mysql_sha1_result(ref context, message_digest);   
            
   
			// * make it prettier  
			to[0] = (Byte)PVERSION41_CHAR[0];   
			// Fills to[1..40] with the second digest as hex after the prefix at to[0]; the caller
			// reads the result from to.
			octet2hex(to, message_digest, SHA1_HASH_SIZE, 1);
		}// function   

		#endregion
	}
}
