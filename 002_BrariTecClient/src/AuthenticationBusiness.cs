/*
 * Manages the player's session against the auth web service, where an existing access-token file
 * stands for being logged in. GetAccessToken deserializes that file into the AccessParams sent
 * with the subscription, user-info and profile-update calls, and Logout deletes it. Service calls
 * are blocking. The async methods wrap them in Task.Run and send any message box or navigation
 * back to the UI thread through the dispatcher. A failed user-info lookup or a failed or expired
 * subscription check ends the session by deleting the token file.
 */
using Newtonsoft.Json;
using BrariTec.Api;
using BrariTec.Api.Auth;
using System;
using System.Threading.Tasks;
using System.ServiceModel;
using System.IO;
using System.Windows;

namespace BrariTec.Client
{
	public static class AuthenticationBusiness
	{
		/// <summary>
		/// Sent as the directory in both registration and profile updates.
		/// </summary>
		public static Guid DirectoryId = new Guid("00000000-0000-0000-0000-000000000000");
		public static bool ShouldLogin()
		{
			// Login is needed exactly when no token file is stored. The token's validity is not
			// checked here.
			return !File.Exists(FilesBusiness.AccessTokenFile);
		}

		/// <summary>
		/// Returns true only when the server answers and reports an active subscription. Both false
		/// paths block on the UI thread to show a message, delete the token and navigate the main
		/// frame to the authentication page. On expiry the user may first be sent to the
		/// subscription extension page.
		/// </summary>
		public static bool CheckSub()
		{
			var ret = false;
			var client = WSConf.AuthWSClient();
			var subStatus = client.GetSubscriptionStatus(new WSParams() { AccessParams = GetAccessToken() });
			if (!subStatus.IsSuccess)
			{
				ret = false;
				Application.Current.Dispatcher.Invoke(() =>
				{
					MessageBox.Show(subStatus.Error?.Message, "BrariTec Company", MessageBoxButton.YesNo);
					Logout();
					var pgAuth = new PGAuthentication();
					GlobalData.Instance.MainWindow.Frame.Navigate(pgAuth);
				});
			}
			else
			{
				ret = subStatus.Content.SubscriptionActive;
				if (!ret)
				{
					Application.Current.Dispatcher.Invoke(() =>
					{
						if (MessageBox.Show("Your subscription has expired. Go to Account Management ?", "Subscription expired", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
						{
							Navigation.NavigateToExtendSubscriptionWeb();
						}
						Logout();
						var pgAuth = new PGAuthentication();
						GlobalData.Instance.MainWindow.Frame.Navigate(pgAuth);
					});
				}
			}
			return ret;
		}

		public async static Task UpdateUserAsync(string email, string password, string firstname, string lastname)
		{
			// The user id comes from a fresh GetAccountInfosAsync lookup. If the server rejects
			// the token, the token file is deleted and AccessDeniedException is thrown before any
			// update is sent.
			await Task.Run(async () =>
			{
				var authWS = WSConf.AuthWSClient();
				var accountInfos = await GetAccountInfosAsync();

				// An empty password is sent as null rather than as an empty string.
				if (string.IsNullOrEmpty(password))
				{
					password = null;
				}

				var result = authWS.UpdateUser(new UpdateUserParams()
				{
					DirectoryId = AuthenticationBusiness.DirectoryId,
					NewFirstName = firstname,
					NewLastName = lastname,
					NewPassword = password,
					NewEmail = email,
					UserId = accountInfos.UserId,
					AccessParams = GetAccessToken()
				});


				if (!result.IsSuccess)
				{
					// Only these three codes raise AccessDeniedException; any other failure code
					// throws an Exception carrying the server message, as registration does.
					switch (result.Error.Code)
					{
						case ErrorCode.UnsupportedOAuth2Service:
						case ErrorCode.ForbiddenOAuth2Service:
						case ErrorCode.DirectoryDoesNotExist:
							throw new AccessDeniedException();
					}
					throw new Exception(result.Error.Message ?? "An error occured");
				}
			});
		}



		/// <summary>
		/// Registration uses the BrariTec OAuth2 service with no token, since the player has none
		/// yet. Failures surface as an Exception carrying the server message when there is one.
		/// </summary>
		public static Task RegisterAsync(string email, string password, string firstname, string lastname, string activationKey)
		{
			return Task.Run(() =>
			{
				var authWS = WSConf.AuthWSClient();
				var registerOk = authWS.Register(new RegisterParams()
				{
					DirectoryId = AuthenticationBusiness.DirectoryId,
					AccessParams = new AccessParams()
					{
						OAuth2Service = OAuth2Service.BrariTec
					},
					Email = email,
					FirstName = firstname,
					LastName = lastname,
					Password = password,
					ActivationKey = activationKey,
				});

				// Success is reported on the UI thread. EmailConfirmed true means the account was
				// validated without an email; false means a confirmation email was sent.
				if (registerOk.IsSuccess)
				{
					if (registerOk.EmailConfirmed)
					{
						Application.Current.Dispatcher.Invoke(() =>
						{
							var text = string.Format($"We could'nt send the validation email. It was denied by our mail provider (SendGrid). We automatically validated your account.");
							MessageBox.Show(Application.Current.MainWindow, text, "Register", MessageBoxButton.OK);
						});
					}
					else
					{
						Application.Current.Dispatcher.Invoke(() =>
						{
							var text = string.Format($"A confirmation email has been sent to {email}");
							MessageBox.Show(Application.Current.MainWindow, text, "Register", MessageBoxButton.OK);
						});
					}
				}
				else
				{
					if (registerOk?.Error?.Message != null)
					{
						throw new Exception(registerOk.Error.Message);
					}
					else
					{
						throw new Exception("An error occured");
					}
				}
			});
		}

		/// <summary>
		/// Deleting the token file is the whole logout; nothing is sent to the server.
		/// </summary>
		public static void Logout()
		{
			if (File.Exists(FilesBusiness.AccessTokenFile))
			{
				File.Delete(FilesBusiness.AccessTokenFile);
			}
		}

		/// <summary>
		/// Returns null without calling the server when no token file exists. A rejected lookup
		/// deletes the token and throws AccessDeniedException, which surfaces from the await
		/// because it is thrown inside Task.Run.
		/// </summary>
		public async static Task<AccountInfos> GetAccountInfosAsync()
		{
			AccountInfos accountInfos = null;
			if (File.Exists(FilesBusiness.AccessTokenFile))
			{
				await Task.Run(() =>
				{
					var client = WSConf.AuthWSClient();
					var fresh = client.GetUserInfos(new GetUserInfosParams() { AccessParams = GetAccessToken() });
					if (fresh.IsSuccess)
					{
						accountInfos = new AccountInfos()
						{
							Email = fresh.Email,
							FullName = fresh.FirstName + " " + fresh.LastName,
							LastName = fresh.LastName,
							FirstName = fresh.FirstName,
							UserId = fresh.Id,
						};
					}
					else
					{
						Logout();
						throw new AccessDeniedException();
					}
				});
			}

			return accountInfos;
		}

		/// <summary>
		/// Blocking twin of GetAccountInfosAsync with the same null and AccessDeniedException
		/// rules, run on the caller's thread.
		/// </summary>
		public static AccountInfos GetAccountInfos()
		{
			AccountInfos ret = null;
			if (File.Exists(FilesBusiness.AccessTokenFile))
			{

				var client = WSConf.AuthWSClient();
				var fresh = client.GetUserInfos(new GetUserInfosParams() { AccessParams = GetAccessToken() });

				if (fresh.IsSuccess)
				{
					ret = new AccountInfos()
					{
						Email = fresh.Email,
						FullName = fresh.FirstName + " " + fresh.LastName,
						LastName = fresh.LastName,
						FirstName = fresh.FirstName,
						UserId = fresh.Id,
					};
				}
				else
				{
					Logout();
					throw new AccessDeniedException();
				}
			}
			return ret;
		}


		/// <summary>
		/// Returns null when the token file is missing; otherwise the file's JSON becomes the
		/// AccessParams for authenticated calls.
		/// </summary>
		public static AccessParams GetAccessToken()
		{
			AccessParams ret = null;
			if (File.Exists(FilesBusiness.AccessTokenFile))
			{
				var json = File.ReadAllText(FilesBusiness.AccessTokenFile);
				ret = JsonConvert.DeserializeObject<AccessParams>(json);
			}
			return ret;
		}

		/// <summary>
		/// Returns normally only when the server answers successfully and reports no maintenance. A
		/// transport failure is logged and replaced by a generic unreachable message. A failed
		/// result or a set maintenance flag throws with the server's message, or with the default
		/// text.
		/// </summary>
		public static void EnsureServerUnderMaintenance()
		{
			var client = WSConf.AuthWSClient();
			WSResultOfboolean isUnderMaintenance = null;
			try
			{
				isUnderMaintenance = client.IsUnderMaintenance();
			}
			catch (Exception ex)
			{
				App.LogException(ex);
				throw new Exception("Server unreachable, check maintenance status here on our Discord (https://discord.com/invite/example)");
			}
			if (isUnderMaintenance.Content || !isUnderMaintenance.IsSuccess)
			{
				var message = isUnderMaintenance?.Error?.Message ?? "The server is under maintenance. It will come back soon.";
				throw new Exception(message);
			}
		}
	}
}
