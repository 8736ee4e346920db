using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using PeldaFen;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;
using Debug = UnityEngine.Debug;
using Object = System.Object;

//Depends on 'UniRX' for many handy extension methods
namespace PeldaFen
{
	public class CommunicationService : MonoBehaviour
	{
		/// <summary>
		/// Class responsible for connecting as a stream and reading incoming messages via a separated thread.
		/// Connecting, reading, and pushing messages is done via a separate thread.
		/// </summary>
		class TcpCommandClient
		{
			readonly Subject<string> Lines = new Subject<string>();
			readonly Thread WorkerThread;

			/// <summary>
			/// The observable string streams exposed by this class
			/// </summary>
			public UniRx.IObservable<string> Messages { get; private set; }
			
			public TcpCommandClient(string ip, int port)
			{
				WorkerThread = new Thread(() => RunReceiveLoopSplitOnNewline(ip, port));
				WorkerThread.Start();

				// Making sure that the thread is stopped when the application quits
				Observable.OnceApplicationQuit().Subscribe(_ =>
				{
					WorkerThread.Abort();
				});
				// When reaching main thread, push as IObservable 
				Messages = Lines.AsObservable().ObserveOnMainThread();
			}

			void RunReceiveLoopSplitOnNewline(string ip, int port)
			{
				Debug.LogFormat("Starting Communicator on new thread: [{0}]", Thread.CurrentThread.ManagedThreadId);
				using(var client = new TcpClient(ip, port))
				{
					bool disconnected = false;
					var stream = client.GetStream();
					// This string builder is going to be our buffer
					// In the case that we are going to receive a string partially.
					var sb = new StringBuilder();
					Engine.Instance.MarkRecentlyConnected();
					while (client.Connected && !disconnected)
					{
						string lastCommand = null;
						try
						{
						
							var readBuffer = new byte[client.ReceiveBufferSize];
							var byteCount = stream.Read(readBuffer, 0, client.ReceiveBufferSize);
							stream.WriteByte(0);
							sb.Append(Encoding.ASCII.GetString(readBuffer, 0, byteCount));
							
							if (sb.Length>0)
							{
						                 
							    // Split always yields at least one element. The last one is the
							    // unterminated remainder, which is empty when the data ended with
							    // a newline.
							    string[] commands =  sb.ToString().Split('\n');// Split the string on the symbol
							    
							    foreach (var command in commands.Take(commands.Length - 1)) {
							        lastCommand = command;
							    	Lines.OnNext(command);
							    }
							        
							        sb = new StringBuilder(commands.Last());// keep the piece after the last newline until its newline arrives
							    

							}
						}
						catch (Exception e)
						{
							// An abort can arrive wrapped in another exception. Returning here
							// skips both OnCompleted and HandleDisconnect.
							if (e is ThreadAbortException || e.InnerException is ThreadAbortException)
							{
								Debug.Log("shutting down the communication thread");
								return;
							}
							else
							{
								Debug.LogError(e);
								// Signal error downstream
								Lines.OnError(e);
								if(lastCommand!=null)
									Debug.Log(lastCommand);
								// Ends the loop without OnCompleted, since no notification may
								// follow OnError.
								disconnected = true;
							}
						}
					}

					if (!disconnected)
					{
						// Signal completion downstream when the connection ended without an error
						Lines.OnCompleted();
					}
				}
				// Runs after the client is disposed, and only when the loop exits without an
				// abort.
				Engine.Instance.HandleDisconnect();
			}
		}

		/// <summary>
		/// Each value is the character code of the letter that starts a command. The split pattern
		/// and the cast at 190 both rely on this, so "R30T-5" splits into "R30" and "T-5".
		/// </summary>
		private enum CommandCode
		{
			Blendshape = 66,
			Led = 76,
			Roll = 82,
			Tilt = 84,
			Pitch = 80,
			SetSkin = 83,
			Quit = 81,
		}

		public void StartCommunication(string ip)
		{
			// Expects all commands to end with \n newline (LineFeed).
			
			
			var splitControl = string.Format("(?=[{0}])", FileAndEnumerableExtensions.JoinAsString(
				Enum.GetValues(typeof(CommandCode)).Cast<int>().Select(v => (char) v)));
			// Lambda functions that create different commands and send back to Unity
			var actions = new Dictionary<CommandCode, Action<string>>
			{	
	        	{CommandCode.Blendshape, c => {
	        		var payload = c.Substring(1);
	        		// Needs at least two integers. Fewer throws, and extra values are ignored.
	        		var intLists = payload.Split(',').Select(int.Parse).ToArray();
	        		var blendshapeID = intLists[0];
	        		var blendshapeValue = intLists[1];
	        		Engine.Instance.BlendShapeChanges[blendshapeID] = blendshapeValue;
	        	}},
				{CommandCode.Led, c => {
					var payload = c.Substring(1);
					// byte.Parse throws for values outside 0 to 255. Alpha is always 255.
					var intLists = payload.Split(new[] { ',' }).Select(byte.Parse).ToArray();
					var ledNumber = intLists[0];
					var redChannel = intLists[1];
					var greenChannel = intLists[2];
					var blueChannel = intLists[3];
					Engine.Instance.LedsChanges[ledNumber] = new Color32(redChannel, greenChannel, blueChannel, 255);
				}},
				{CommandCode.Roll, c => {
	                var payload = c.Substring(1);
	                var angle = int.Parse(payload);
	                Engine.Instance.RollDegrees = angle;
	                Engine.Instance.PositionChanged = true;
				}},
				{CommandCode.Tilt, c => {
					var payload = c.Substring(1);
					var angle = int.Parse(payload);
					Engine.Instance.TiltDegrees = angle;
					Engine.Instance.PositionChanged = true;
				}},
				{CommandCode.Pitch, c => {
	        		var payload = c.Substring(1);
	        		// The sign is flipped, so "P10" stores -10.
	        		var angle = -int.Parse(payload);
					Engine.Instance.PanDegrees = angle;
					Engine.Instance.PositionChanged = true;
				}},
	        	{CommandCode.SetSkin, c => {
					// Every leading and trailing '?' or 'S' is removed, including any that belong
					// to the skin name itself.
					Engine.ChangeTextureName = c.Trim('?', 'S');
				}},
	        	{CommandCode.Quit, c =>
	        	{
					Debug.Log("Received message to quit from input : " + c);
					Application.Quit();
				}}
	        	
	        	
        	};

			Debug.Log("Starting communication on ip: " + ip);
			var stream = new TcpCommandClient(ip, 8082);
			// Splits the incoming lines before each command character and routes every command to its handler
			FileAndEnumerableExtensions.WhereNot(stream.Messages
				.TakeUntilDestroy(this)
				.SelectMany(s => Regex.Split(s, splitControl)), string.IsNullOrEmpty)
				.Subscribe(c =>
				{
					// A piece that does not start with a command character, such as text before
					// the first one, reaches the else branch.
					var commandType = (CommandCode) c[0];
					if (actions.ContainsKey(commandType))
					{
						actions[commandType](c);
					}
					else
					{
						throw new Exception("Could not parse command from server: " + c);
					}
				}, Debug.LogError);
		}
    }
}
