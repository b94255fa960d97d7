/*
 * Wraps the base TCPClient with typed requests to one game server on port 11000. Each request
 * serializes its parameter object to JSON, encodes it as UTF-8, sends it under a CommandType, and
 * deserializes any reply from UTF-8 JSON. The sync variants block on SendCommand and the async
 * variants await SendCommandAsync. A few commands use SendCommandNoWait, and SendCommandType
 * marshals raw struct bytes instead of JSON. A connection must be opened through ConnectServer or
 * ConnectClient before any command is sent. Incoming messages tagged with the broadcast id are
 * passed to subscribers through BroadcastReceived.
 */
using Newtonsoft.Json;
using BrariTec.Environment;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.Compression;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using static BrariTec.SharedBusiness.BroadcastEmployeesParams;

namespace BrariTec.SharedBusiness
{
    public class BrariTecTCPClient : TCPClient
    {
        public const int TCP_SERVER_PORT = 11000;
        /// <summary>
        /// The request timeout is six minutes and the socket timeouts are seven, so the socket
        /// limit is one minute longer than the request limit.
        /// </summary>
        public static readonly TimeSpan SERVER_REQUEST_TIMEOUT = TimeSpan.FromMinutes(6);
        public static readonly TimeSpan SERVER_SOCKET_TIMEOUT = TimeSpan.FromMinutes(7);

        /// <summary>
        /// Raised with the raw payload bytes of each message whose id matches
        /// TCPParams.BROADCAST_ID; see OnMessageReceived.
        /// </summary>
        public event EventHandler<byte[]> BroadcastReceived;

        /// <summary>
        /// Connects to the local server address and sets timeouts. It then authenticates with a
        /// ServerAuth command, either awaited in the background or sent synchronously depending on
        /// listenAsync.
        /// </summary>
        public void ConnectServer(bool listenAsync)
        {
            RequestTimeout = SERVER_REQUEST_TIMEOUT;
            Connect(Env.TCP_SERVER_IP_LOCAL, TCP_SERVER_PORT, listenAsync);
            // The TimeSpan is cast to whole milliseconds, so seven minutes becomes 420000.
            // TcpClient is read after Connect returns.
            TcpClient.ReceiveTimeout = (int)SERVER_SOCKET_TIMEOUT.TotalMilliseconds;
            TcpClient.SendTimeout = (int)SERVER_SOCKET_TIMEOUT.TotalMilliseconds;
            byte[] bytes = Encoding.UTF8.GetBytes("NA");
            if (listenAsync)
            {
                // In async mode the auth reply is never waited on. The faulted-only continuation
                // reads t.Exception, which marks a failure as observed so it does not surface
                // later as an unobserved task exception.
                SendCommandAsync(CommandType.ServerAuth, bytes).ContinueWith(delegate (Task<byte[]> t)
                {
                    AggregateException exception = t.Exception;
                }, TaskContinuationOptions.OnlyOnFaulted);
            }
            else
            {
                SendCommand(CommandType.ServerAuth, bytes);
            }
        }

        /// <summary>
        /// Same port as ConnectServer but with the external address. It sets no timeouts and sends
        /// no ServerAuth.
        /// </summary>
        public void ConnectClient(bool listenAsync)
        {
            Connect(Env.TCP_SERVER_IP_EXTERN, TCP_SERVER_PORT, listenAsync);
        }

        public void BroadcastAll(BroadcastAllParams parameters)
        {
            // ReferenceLoopHandling.Ignore drops self-referencing properties instead of letting
            // Json.NET throw on a cycle.
            var json = JsonConvert.SerializeObject(parameters, Formatting.None, new JsonSerializerSettings()
            {
                ReferenceLoopHandling = ReferenceLoopHandling.Ignore
            });
            byte[] bytes = Encoding.UTF8.GetBytes(json);
            SendCommand(CommandType.BroadcastAll, bytes);
        }

        public void BroadcastEmployees(BroadcastEmployeesParams parameters)
        {
            // Uses default serializer settings, so a reference loop throws here, whereas
            // BroadcastEmployeesAsync ignores it.
            var json = JsonConvert.SerializeObject(parameters);
            var bytes = Encoding.UTF8.GetBytes(json);
            SendCommand(CommandType.BroadcastEmployees, bytes);
        }

        public void BroadcastAircraft(BroadcastAircraftParams parameters)
        {
            var json = JsonConvert.SerializeObject(parameters);
            var bytes = Encoding.UTF8.GetBytes(json);
            SendCommand(CommandType.BroadcastAircraft, bytes);
        }

        /// <summary>
        /// Returns the send task without awaiting it, so the caller decides whether to observe
        /// completion or failure.
        /// </summary>
        public Task SendChat(ChatParams parameters)
        {
            var json = JsonConvert.SerializeObject(parameters);
            var bytes = Encoding.UTF8.GetBytes(json);
            return SendCommandAsync(CommandType.Chat, bytes);
        }

        public void ChatJoinChannel(ChatJoinChannelParams parameters)
        {
            var json = JsonConvert.SerializeObject(parameters);
            var bytes = Encoding.UTF8.GetBytes(json);
            SendCommand(CommandType.ChatJoinChannel, bytes);
        }

        public void AddWarpAgentSync(AddWarpAgentParams parameters)
        {
            var json = JsonConvert.SerializeObject(parameters);
            var bytes = Encoding.UTF8.GetBytes(json);
            SendCommand(CommandType.AddWarpAgent, bytes);
        }

        public void BroadcastPopupSync(BroadcastPopup parameters)
        {
            var json = JsonConvert.SerializeObject(parameters);
            var bytes = Encoding.UTF8.GetBytes(json);
            SendCommand(CommandType.BroadcastPopup, bytes);
        }

        public void PushSync(PushParams parameters)
        {
            var json = JsonConvert.SerializeObject(parameters);
            var bytes = Encoding.UTF8.GetBytes(json);
            // Only this command and AddPlayerAircraftSync inspect the reply for a NACK; the other
            // sync commands discard it.
            var result = SendCommand(CommandType.Push, bytes);
            ThrowIfNack(result, "Push");
        }

        /// <summary>
        /// Throws when the reply starts with the 4-byte NACK marker and returns quietly otherwise.
        /// Any bytes after the marker are decoded as UTF-8 and appended to the message.
        /// </summary>
        private static void ThrowIfNack(byte[] result, string command)
        {
            // A null or short reply cannot hold the marker, so it is not treated as a refusal.
            if (result is null || result.Length < 4)
                return;
            // CompareBytesArray checks only the first 4 bytes, so a reply of NACK followed by
            // "busy" still matches and "busy" becomes the detail.
            if (!Bytes.CompareBytesArray(TCPParams.NACK, result, 4))
                return;
            var detail = result.Length > 4
                ? Encoding.UTF8.GetString(result, 4, result.Length - 4).Trim()
                : "";
            throw new Exception("Le World a refuse " + command +
                (detail.Length > 0 ? " : " + detail : "."));
        }

        /// <summary>
        /// Blocks until the reply arrives and parses it as GetServerStatusResult;
        /// GetServerStatusAsync is the awaitable form of the same request.
        /// </summary>
        public GetServerStatusResult GetServerStatusSync(GetServerStatusParams parameters)
        {
            var json = JsonConvert.SerializeObject(parameters);
            var bytes = Encoding.UTF8.GetBytes(json);
            var result = SendCommand(CommandType.GetServerStatus, bytes);
            return JsonConvert.DeserializeObject<GetServerStatusResult>(
                Encoding.UTF8.GetString(result));
        }

        public async Task<GetServerStatusResult> GetServerStatusAsync(GetServerStatusParams parameters)
        {
            var json = JsonConvert.SerializeObject(parameters);
            var bytes = Encoding.UTF8.GetBytes(json);
            byte[] result = await SendCommandAsync(CommandType.GetServerStatus, bytes);
            return JsonConvert.DeserializeObject<GetServerStatusResult>(Encoding.UTF8.GetString(result));
        }

        public GetConnectedCompaniesResult GetConnectedCompanies(GetConnectedCompaniesParams parameters)
        {
            var json = JsonConvert.SerializeObject(parameters);
            var bytes = Encoding.UTF8.GetBytes(json);
            var result = SendCommand(CommandType.GetConnectedCompanies, bytes);
            return JsonConvert.DeserializeObject<GetConnectedCompaniesResult>(
                Encoding.UTF8.GetString(result));
        }

        public GetConnectedCompanyIdsResult GetConnectedCompanyIds(GetConnectedCompanyIdsParams parameters)
        {
            var json = JsonConvert.SerializeObject(parameters);
            var bytes = Encoding.UTF8.GetBytes(json);
            var result = SendCommand(CommandType.GetConnectedCompanyIds, bytes);
            return JsonConvert.DeserializeObject<GetConnectedCompanyIdsResult>(
                Encoding.UTF8.GetString(result));
        }

        public GetFlyingAircraftIdsResult GetFlyingAircraftIds(GetFlyingAircraftIdsParams parameters)
        {
            var json = JsonConvert.SerializeObject(parameters);
            var bytes = Encoding.UTF8.GetBytes(json);
            var result = SendCommand(CommandType.GetFlyingAircraftIds, bytes);
            return JsonConvert.DeserializeObject<GetFlyingAircraftIdsResult>(
                Encoding.UTF8.GetString(result));
        }

        public async Task<GetFlyingAircraftIdsResult> GetFlyingAircraftIdsAsync(GetFlyingAircraftIdsParams parameters)
        {
            var json = JsonConvert.SerializeObject(parameters);
            var bytes = Encoding.UTF8.GetBytes(json);
            byte[] result = await SendCommandAsync(CommandType.GetFlyingAircraftIds, bytes);
            return JsonConvert.DeserializeObject<GetFlyingAircraftIdsResult>(
                Encoding.UTF8.GetString(result));
        }

        /// <summary>
        /// Unlike the JSON commands, this marshals parameters as a fixed-layout struct and reads
        /// the reply back as struct T. The reply therefore needs at least Marshal.SizeOf(T) bytes.
        /// </summary>
        public T SendCommandType<T>(CommandType command, object parameters)
        {
            byte[] parametersBytes = Bytes.StructToBytes(parameters);
            byte[] result = SendCommand(command, parametersBytes);
            return Bytes.BytesToStruct<T>(result);
        }

        public async Task<LoginResult> LoginAsync(LoginParams parameters)
        {
            var json = JsonConvert.SerializeObject(parameters);
            var bytes = Encoding.UTF8.GetBytes(json);
            byte[] result = await SendCommandAsync(CommandType.Login, bytes);
            return JsonConvert.DeserializeObject<LoginResult>(Encoding.UTF8.GetString(result));
        }

        public void RefreshAircraftAfterSellSync(RefreshAircraftAfterSellParams parameters)
        {
            var json = JsonConvert.SerializeObject(parameters);
            var bytes = Encoding.UTF8.GetBytes(json);
            // Sent with SendCommandNoWait, and no reply is read.
            SendCommandNoWait(CommandType.RefreshAircraftAfterSell, bytes);
        }

        public async Task PauseAircraftAsync(PauseAircraftParams parameters)
        {
            var json = JsonConvert.SerializeObject(parameters);
            var bytes = Encoding.UTF8.GetBytes(json);
            await SendCommandAsync(CommandType.PauseAircraft, bytes);
        }

        public async Task LaunchAircraftAsync(LaunchAircraftParams2 parameters)
        {
            var json = JsonConvert.SerializeObject(parameters);
            var bytes = Encoding.UTF8.GetBytes(json);
            await SendCommandAsync(CommandType.LaunchAircraft, bytes);
        }

        public void LaunchAircraftSync(LaunchAircraftParams2 parameters)
        {
            var json = JsonConvert.SerializeObject(parameters);
            var bytes = Encoding.UTF8.GetBytes(json);
            SendCommand(CommandType.LaunchAircraft, bytes);
        }

        /// <summary>
        /// Fetches the aircraft list in pages of 5 and overwrites Index and NumberOfAircrafts on
        /// the caller's parameters object. For example, requests go out with index 0, 5, 10 until a
        /// reply has IsEnd set.
        /// </summary>
        public GetCompanyAircraftsResult GetAircraftsSync(GetAircraftsParams parameters)
        {
            List<GetCompanyAircraftsResult.WorldAircraft> aircrafts = new List<GetCompanyAircraftsResult.WorldAircraft>();
            int index = 0;
            int number = 5;
            GetCompanyAircraftsResult result = null;
            do
            {
                parameters.Index = index;
                parameters.NumberOfAircrafts = number;
                var json = JsonConvert.SerializeObject(parameters);
                byte[] bytes = Encoding.UTF8.GetBytes(json);
                var responseBytes = SendCommand(CommandType.GetAircrafts, bytes);
                result = JsonConvert.DeserializeObject<GetCompanyAircraftsResult>(Encoding.UTF8.GetString(responseBytes));
                aircrafts.AddRange(result.WorldAircrafts);
                index += number;
            } while (result.IsEnd == false);
            // The last page's result object is returned with its WorldAircrafts replaced by every
            // page's aircraft, so its other fields come from the final reply.
            result.WorldAircrafts = aircrafts;
            return result;
        }

        /// <summary>
        /// Awaitable twin of GetAircraftsSync with the same paging, mutation of parameters and
        /// merged final result.
        /// </summary>
        public async Task<GetCompanyAircraftsResult> GetAircraftsAsync(GetAircraftsParams parameters)
        {
            List<GetCompanyAircraftsResult.WorldAircraft> aircrafts = new List<GetCompanyAircraftsResult.WorldAircraft>();
            int index = 0;
            int number = 5;
            GetCompanyAircraftsResult result = null;
            do
            {
                parameters.Index = index;
                parameters.NumberOfAircrafts = number;
                var json = JsonConvert.SerializeObject(parameters);
                byte[] bytes = Encoding.UTF8.GetBytes(json);
                var responseBytes = await SendCommandAsync(CommandType.GetAircrafts, bytes);
                result = JsonConvert.DeserializeObject<GetCompanyAircraftsResult>(Encoding.UTF8.GetString(responseBytes));
                aircrafts.AddRange(result.WorldAircrafts);
                index += number;
            } while (result.IsEnd == false);
            result.WorldAircrafts = aircrafts;
            return result;
        }

        public async Task SaveWorldAsync()
        {
            // The payload is a fresh 12-byte buffer, so every byte is zero.
            await SendCommandAsync(CommandType.SaveWorld, new byte[12]);
        }

        public void RemoveAircraft(RemoveAircraftParams parameters)
        {
            var json = JsonConvert.SerializeObject(parameters);
            var bytes = Encoding.UTF8.GetBytes(json);
            SendCommandNoWait(CommandType.RemoveAircraft, bytes);
        }

        /// <summary>
        /// Awaits the reply but ignores its content, so a NACK reply still completes normally.
        /// </summary>
        public async Task AddPlayerAircraft(AddPlayerAircraftParams parameters)
        {
            var json = JsonConvert.SerializeObject(parameters);
            var bytes = Encoding.UTF8.GetBytes(json);
            var result = await SendCommandAsync(CommandType.AddPlayerAircraft, bytes) ;
        }

        /// <summary>
        /// Returns true when any reply arrives, even a NACK, and rethrows timeouts. Any other
        /// exception is swallowed and reported as false.
        /// </summary>
        public async Task<bool> AddPlayerAircraftAsync(AddPlayerAircraftParams parameters)
        {
            var json = JsonConvert.SerializeObject(parameters);
            var bytes = Encoding.UTF8.GetBytes(json);
            bool response = false;
            try
            {
                var result = await SendCommandAsync(CommandType.AddPlayerAircraft, bytes);
                response = true;
            }
            catch (TimeoutException)
            {
                throw;
            }
            catch(Exception)
            {
            }
            return response;
        }

        public async Task BroadcastEmployeesAsync(BroadcastEmployeesParams parameters)
        {
            var json = JsonConvert.SerializeObject(parameters, Formatting.None, new JsonSerializerSettings()
            {
                ReferenceLoopHandling = ReferenceLoopHandling.Ignore
            });
            byte[] bytes = Encoding.UTF8.GetBytes(json);
            await SendCommandAsync(CommandType.BroadcastEmployees, bytes);
        }

        /// <summary>
        /// Returns false when the reply's first 4 bytes equal NACK and true for any other reply.
        /// </summary>
        public bool AddPlayerAircraftSync(AddPlayerAircraftParams parameters)
        {
            var json = JsonConvert.SerializeObject(parameters);
            var bytes = Encoding.UTF8.GetBytes(json);
            var result = SendCommand(CommandType.AddPlayerAircraft, bytes);
            if (Bytes.CompareBytesArray(TCPParams.NACK, result, 4))
                return false;
            return true;
        }

        /// <summary>
        /// Races the ping against a 3-second delay and throws if the delay finishes first.
        /// Otherwise it returns the elapsed milliseconds measured from before the send.
        /// </summary>
        public long Ping()
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            var es = TCPParams.ACK;
            var delay = Task.Delay(3000);
            var task = SendCommandAsync(CommandType.Ping, es);
            // Blocks the calling thread on WhenAny until one of the two tasks completes.
            if (Task.WhenAny(delay, task).Result == delay)
                throw new Exception("Server not reachable.");
            // Waiting on the finished task rethrows its failure directly instead of wrapped in an
            // AggregateException.
            task.GetAwaiter().GetResult();
            return sw.ElapsedMilliseconds;
        }

        public void SubmitSimulatorData(RequestSimulatorDataResult result)
        {
            var json = JsonConvert.SerializeObject(result);
            var bytes = Encoding.UTF8.GetBytes(json);
            SendCommand(CommandType.SubmitSimulatorData, bytes);
        }

        public void UpdatePlayerAircraftFromSimSync(UpdatePlayerAircraftFromSimParams parameters)
        {
            var json = JsonConvert.SerializeObject(parameters);
            var bytes = Encoding.UTF8.GetBytes(json);
            var result = SendCommand(CommandType.UpdatePlayerAircraftValuesFromSim, bytes);
        }

        /// <summary>
        /// Declared async void, so the caller gets nothing to await and cannot catch a failure of
        /// this send.
        /// </summary>
        public async void UpdatePlayerAircraftFromSim(UpdatePlayerAircraftFromSimParams parameters)
        {
            var json = JsonConvert.SerializeObject(parameters);
            var bytes = Encoding.UTF8.GetBytes(json);
            var result = await SendCommandAsync(CommandType.UpdatePlayerAircraftValuesFromSim, bytes);
        }

        /// <summary>
        /// Raises BroadcastReceived for messages whose id equals TCPParams.BROADCAST_ID; any other
        /// id is ignored here.
        /// </summary>
        protected override void OnMessageReceived(Guid messageId, byte[] bytes)
        {
            // Check if is a broadcasting message
            if (messageId == TCPParams.BROADCAST_ID)
            {
                BroadcastReceived?.Invoke(this, bytes);
            }
        }
    }
}
