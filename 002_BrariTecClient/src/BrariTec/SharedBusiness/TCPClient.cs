/*
 * Runs request/response messaging over one TCP connection. Outgoing frames are a 2-byte length, a
 * 16-byte message id, a command-type byte and compressed content, while incoming frames have no
 * type byte. With the listen loop running, ListenAsync reassembles frames, completes the SendAsync
 * whose id matches and hands every frame to the subclass's OnMessageReceived. Without the loop,
 * SendCommand reads its own reply under a lock. Pending requests live in _messages and end with an
 * exception on timeout, a NACK reply or connection loss, the last also raising Disconnected.
 */
using System;
using System.Collections.Concurrent;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace BrariTec.SharedBusiness
{
	public abstract class TCPClient
	{
		/// <summary>
		/// Sizes _tcpReadBuffer at five reads (327,680 bytes), so bytes left from an unfinished
		/// frame plus one whole read fit.
		/// </summary>
		private const int MAX_STACK_SIZE = 5;
		private const int BUFFER_SIZE = 65536; // 16K * 4;
		private bool _listenAsync;

		/// <summary>
		/// Holds the number of carried-over bytes at the start of _tcpReadBuffer, and the next read
		/// is appended after them.
		/// </summary>
		private int _tcpReadBufferIndex = 0;
		private byte[] _tcpReadBuffer = new byte[BUFFER_SIZE * MAX_STACK_SIZE];
		public object _l = new object();
		/// <summary>
		/// Maps requests awaiting a reply by the id written in their frame, and each entry is
		/// removed on reply, timeout or connection loss.
		/// </summary>
		private ConcurrentDictionary<Guid, TaskCompletionSource<byte[]>> _messages;

		private bool _continueListen;

		// Delai maximum d'attente d'une reponse par requete TCP.
		public TimeSpan RequestTimeout { get; set; } = TimeSpan.FromMinutes(6);

		protected abstract void OnMessageReceived(Guid messageId, byte[] bytes);

		public event EventHandler<Exception> Disconnected;

		public TcpClient TcpClient { get; set; }
		public Action<string> Log { get; set; }

		/// <summary>
		/// Serializes synchronous round trips, so only one caller at a time reads frames from the
		/// stream.
		/// </summary>
		private readonly object _roundTrip = new object();

		public TCPClient()
		{
			_messages = new ConcurrentDictionary<Guid, TaskCompletionSource<byte[]>>();
		}

        /// <summary>
        /// Opens the socket synchronously. With listenAsync true it starts the read loop without
        /// awaiting it and routes any fault to OnListenFaulted. With false, no loop runs, and the
        /// 420-second ReceiveTimeout bounds SendCommand's blocking reads.
        /// </summary>
        public void Connect(string hostname, int port, bool listenAsync = true)
		{
            _listenAsync = listenAsync;
            TcpClient = new TcpClient
			{
				SendTimeout = 420 * 1000, // 7 minutes
				ReceiveTimeout = 420 * 1000
			};
			TcpClient.Connect(hostname, port);
			if (listenAsync)
				ListenAsync().ContinueWith(t => OnListenFaulted(t.Exception.GetBaseException()), TaskContinuationOptions.OnlyOnFaulted);
		}

		/// <summary>
		/// Awaits the connect, then always starts the read loop, so SendCommand becomes
		/// fire-and-forget on this connection.
		/// </summary>
		public async Task ConnectAsync(string hostname, int port)
		{
            TcpClient = new TcpClient
			{
				SendTimeout = 420 * 1000, // 7 minutes
				ReceiveTimeout = 420 * 1000
			};
			await TcpClient.ConnectAsync(hostname, port);
			_listenAsync = true;
			ListenAsync().ContinueWith(t => OnListenFaulted(t.Exception.GetBaseException()), TaskContinuationOptions.OnlyOnFaulted);
		}

		/// <summary>
		/// Clears _continueListen first, so a later zero-byte read fails pending requests without
		/// raising Disconnected again, though a read that throws still raises it.
		/// </summary>
		public void Disconnect()
		{
			_continueListen = false;
			try
			{
				TcpClient?.Client?.Disconnect(false);
				TcpClient?.Client?.Close();
			}
			catch (Exception)
			{
				// Ignore close failure; the socket is already gone.
			}
		}

		/// <summary>
		/// Each pass reads up to 65,536 bytes, appends them to the carried-over bytes and cuts out
		/// every complete frame. Any exception outside the read's try, such as a bad length or a
		/// failure in OnMessageReceived, faults the task and reaches OnListenFaulted.
		/// </summary>
		private async Task ListenAsync()
		{
			_continueListen = true;
			while (_continueListen)
			{
				var buffer = new byte[BUFFER_SIZE];
				var read = -1;
				var bytesStacked = 0;
				var totalBytesRead = _tcpReadBufferIndex;
				try
				{
					read = await TcpClient.GetStream().ReadAsync(buffer, 0, buffer.Length);
				}
				catch (Exception e)
				{
					_continueListen = false;
					// Debloque tout SendAsync en attente : la connexion est morte.
					FailPendingRequests("Connexion au World perdue : " + e.Message);
					Disconnected?.Invoke(this, e);
					break;
				}

				// Runs before the zero-read check, and with read 0 it copies nothing.
				Array.Copy(buffer, 0, _tcpReadBuffer, totalBytesRead, read);
				totalBytesRead += read;

				if (read == 0)
				{
					// Connexion fermee cote distant (crash du world ou coupure reseau).
					FailPendingRequests("Connexion au World fermee avant la reponse.");
					if (_continueListen)
					{
						_continueListen = false;
						Disconnected?.Invoke(this, new System.IO.IOException("Connexion au World fermee par le serveur."));
					}
					return;
				}

				var continueProcess = true;
				while (continueProcess)
				{
					var messageLength = -1;

					var isOk = true;
					// A header needs 18 bytes (2 for length, 16 for id), so anything shorter waits
					// for the next read.
					if ((totalBytesRead - bytesStacked) < 18)
						isOk = false;
					else
					{
						var lengthByte = new byte[2];
						Array.Copy(_tcpReadBuffer, bytesStacked, lengthByte, 0, 2);
						// The length counts the whole frame, header included, and is read as a
						// signed 16-bit value in BitConverter's byte order.
						messageLength = BitConverter.ToInt16(lengthByte, 0);
						if (messageLength < 18)
							throw new IllegalAccessDetectedException("Message Length must be >= 18");
						isOk = (bytesStacked + messageLength) <= totalBytesRead;
					}

					if (isOk)
					{
						var messageIdBytes = new byte[16];
						Array.Copy(_tcpReadBuffer, bytesStacked + 2, messageIdBytes, 0, 16);

						var messageId = new Guid(messageIdBytes);

						// Content starts right after the id, so a length of 50 gives 32 content
						// bytes.
						var contentLength = messageLength - 16 - 2;
						var bytes = new byte[contentLength];

						Array.Copy(_tcpReadBuffer, bytesStacked + 16 + 2, bytes, 0, bytes.Length);

						bytesStacked += messageLength;

						var uncompressedBytes = Bytes.Decompress(bytes);

						if (_messages.TryRemove(messageId, out var tcs))
						{
							// When the reply matches TCPParams.NACK over 4 bytes, the UTF-8 text
							// after byte 4 becomes the waiting caller's exception. Otherwise the
							// decompressed bytes complete it.
							if (Bytes.CompareBytesArray(TCPParams.NACK, uncompressedBytes, 4))
							{
								var error = Encoding.UTF8.GetString(uncompressedBytes, 4, uncompressedBytes.Length - 4);
								tcs.TrySetException(new Exception(error));
							}
							else
								tcs.TrySetResult(uncompressedBytes);
						}

						// Every frame reaches the subclass, both one that just completed a request
						// and one matching no entry, such as a reply after its timeout.
						OnMessageReceived(messageId, uncompressedBytes);

						if (bytesStacked == totalBytesRead)
						{
							continueProcess = false;
							_tcpReadBufferIndex = 0;
						}
					}
					else
					{
						continueProcess = false;

						// Moves the partial frame to the start. For example, a 100-byte read
						// holding a 60-byte frame and 40 bytes of a 70-byte one leaves index 40,
						// and the next read lands at offset 40.
						var remaining = totalBytesRead - bytesStacked;
						_tcpReadBufferIndex = remaining;
						if (bytesStacked > 0)
							Array.Copy(_tcpReadBuffer, bytesStacked, _tcpReadBuffer, 0, remaining);
					}
				} //end while
			} //end continue listen
		}

		/// <summary>
		/// Applies the same cleanup as the loop's read exception, for faults thrown outside that
		/// try.
		/// </summary>
		private void OnListenFaulted(Exception e)
		{
			_continueListen = false;
			FailPendingRequests("Connexion au World perdue : " + e.Message);
			Disconnected?.Invoke(this, e);
		}

		// Un SendAsync en attente peut rester bloque pour toujours
		// si la connexion est fermee entre-temps. On finalise
		// toutes les requetes encore pendantes avec une exception explicite
		// pour debloquer les appelants.
		private void FailPendingRequests(string cause)
		{
			// Keys is a snapshot, and TryRemove means each request is failed at most once even
			// when a reply removes it concurrently.
			foreach (Guid id in _messages.Keys)
			{
				if (_messages.TryRemove(id, out var tcs))
					tcs.TrySetException(new Exception(cause));
			}
		}

		/// <summary>
		/// Registers the entry before writing, so a fast reply finds it, then waits for the reply
		/// or RequestTimeout. Only the listen loop or FailPendingRequests completes the entry, so
		/// without the loop only the timeout ends the wait.
		/// </summary>
		public async Task<byte[]> SendAsync(CommandType type, byte[] parameters)
		{
			var messageId = Guid.NewGuid();
			// Keeps the caller's continuation from running inline on the listen loop when a reply
			// completes the task.
			var tcs = new TaskCompletionSource<byte[]>(TaskCreationOptions.RunContinuationsAsynchronously);
			_messages[messageId] = tcs;

			Write(messageId, type, parameters);

			var timeout = Task.Delay(RequestTimeout);
			var completed = await Task.WhenAny(tcs.Task, timeout);
			if (completed == timeout)
			{
				// Once the entry is removed, a late reply reaches only OnMessageReceived.
				_messages.TryRemove(messageId, out _);
				throw new TimeoutException(
					"Le World n'a pas repondu en " + RequestTimeout.TotalSeconds + " s.");
			}

			return await tcs.Task;
		}

		public async Task<byte[]> SendCommandAsync(CommandType type, byte[] bytes)
		{
			return await SendAsync(type, bytes);
		}

		public byte[] SendCommand(CommandType type, byte[] bytes)
		{
			return SendAndWaitForResponse(type, bytes);
		}

		public void SendCommandNoWait(CommandType type, byte[] bytes)
		{
			Write(Guid.NewGuid(), type, bytes);
		}

		/// <summary>
		/// In listen mode the loop owns the stream, so this only writes and returns null.
		/// </summary>
		private byte[] SendAndWaitForResponse(CommandType type, byte[] parameters)
		{
			if (_listenAsync)
			{
				// En mode listen async : on envoie sans attendre de reponse.
				SendCommandNoWait(type, parameters);
				return null;
			}

			lock (_roundTrip)
			{
				var messageId = Guid.NewGuid();
				try
				{
					Write(messageId, type, parameters);

					// On avance trame par trame jusqu'a
					// reconnaitre notre propre messageId.
					var stream = TcpClient.GetStream();
					// Frames with other ids are dropped without reaching OnMessageReceived, and a
					// NACK reply comes back as plain decompressed bytes.
					while (true)
					{
						var frame = ReadFrame(stream, out Guid receivedId);
						if (frame == null)
						{
							// Flux vide (connexion fermee).
							Disconnect();
							return null;
						}
						if (receivedId == messageId)
						{
							return Bytes.Decompress(frame);
						}
						// Trame d'un autre message : on la consomme.
					}
				}
				catch (Exception)
				{
					// Any failure, including an IOException from a truncated frame, closes the
					// connection before rethrowing.
					Disconnect();
					throw;
				}
			}
		}

		// Lit une trame TCP complete et son messageId associe, sans la parser :
		// c'est le decompressage + le matching messageId qui passent ensuite.
		private static byte[] ReadFrame(System.IO.Stream stream, out Guid messageId)
		{
			// Reads the length unsigned, accepting up to 65,535, and a length of exactly 18 yields
			// an empty content array.
			messageId = Guid.Empty;
			var header = ReadExactly(stream, 18, nullIfClosedAtStart: true);
			if (header == null) return null;

			var messageLength = BitConverter.ToUInt16(header, 0);
			if (messageLength < 18)
				throw new System.IO.IOException("Longueur de message invalide : " + messageLength);

			var idBytes = new byte[16];
			Array.Copy(header, 2, idBytes, 0, 16);
			messageId = new Guid(idBytes);

			return ReadExactly(stream, messageLength - 18, nullIfClosedAtStart: false);
		}

		/// <summary>
		/// Blocks until count bytes arrive. A close before the first byte returns null only with
		/// nullIfClosedAtStart, a close mid-way throws IOException, and a count of 0 returns an
		/// empty array.
		/// </summary>
		private static byte[] ReadExactly(
			System.IO.Stream stream, int count, bool nullIfClosedAtStart)
		{
			var buffer = new byte[count];
			var offset = 0;
			while (offset < count)
			{
				var read = stream.Read(buffer, offset, count - offset);
				if (read == 0)
				{
					if (offset == 0 && nullIfClosedAtStart)
						return null;
					throw new System.IO.IOException("Connexion fermee avant la fin du message.");
				}
				offset += read;
			}
			return buffer;
		}

		private void Write(Guid messageId, CommandType type, byte[] parameters)
		{
			var messageIdBytes = messageId.ToByteArray();
			var compressedContent = Bytes.Compress(parameters);

			// The length covers the whole frame, so 100 compressed bytes give a 119-byte frame
			// whose length field reads 119.
			var length = messageIdBytes.Length + compressedContent.Length + 2 + 1;

			if (length > Math.Pow(2, 16))
				throw new Exception("Message is too long");

			var lenBytes = BitConverter.GetBytes(Convert.ToInt16(length));

			var bytesToSend = new byte[compressedContent.Length + messageIdBytes.Length + 3];
			Array.Copy(lenBytes, bytesToSend, 2);
			Array.Copy(messageIdBytes, 0, bytesToSend, 2, messageIdBytes.Length);
			bytesToSend[2 + messageIdBytes.Length] = Convert.ToByte(type);
			Array.Copy(compressedContent, 0, bytesToSend, 3 + messageIdBytes.Length, compressedContent.Length);

			// La frame est construite integralement en memoire avant
			// l'ecriture, puis postee en une seule operation sur le NetworkStream.
			var stream = TcpClient.GetStream();
			stream.Write(bytesToSend, 0, bytesToSend.Length);
		}

		/// <summary>
		/// Adds the bytes at indexes 3, 4, 5, 7 and 12 of Guid.ToByteArray, whose first eight bytes
		/// are ordered differently from the text form. It returns the sum as a decimal string from
		/// 0 to 1275, so bytes 1, 2, 3, 4 and 5 there give "15".
		/// </summary>
		public static string ComputeCheckSum(Guid companyId)
		{
			var companyIdBytes = companyId.ToByteArray();

			byte chk1 = companyIdBytes[3];
			byte chk2 = companyIdBytes[4];
			byte chk3 = companyIdBytes[5];
			byte chk4 = companyIdBytes[7];
			byte chk5 = companyIdBytes[12];

			var chkSum = chk1 + chk2 + chk3 + chk4 + chk5;

			return chkSum.ToString();
		}
	}
}
