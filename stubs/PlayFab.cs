// Stand-in for the PlayFab Unity SDK over an in-process stand-in service (a sign-in service is not
// rebuilt): accounts by device id, username/password links and player statistics per account.
using System;
using System.Collections.Generic;
using System.Linq;
using PlayFab.ClientModels;

namespace PlayFab
{
    public static class PlayFabSettings
    {
        public static string TitleId;
    }

    public class PlayFabError
    {
        public string ErrorMessage;
        public Dictionary<string, List<string>> ErrorDetails = new Dictionary<string, List<string>>();

        public string GenerateErrorReport() =>
            ErrorMessage + string.Concat(ErrorDetails.Select(d => "\n" + d.Key + ": " + string.Join(", ", d.Value)));
    }

    /// <summary>The in-process service: its accounts live for the run.</summary>
    public static class PlayFabService
    {
        internal class Conta
        {
            public string email, senha, usuario;
            public readonly Dictionary<string, int> estatisticas = new Dictionary<string, int>();
        }

        internal static readonly Dictionary<string, Conta> contas = new Dictionary<string, Conta>();
        internal static Conta sessao;

        public static void Reset() { contas.Clear(); sessao = null; }

        /// <summary>Host side: a statistic of the account of that device, or null.</summary>
        public static int? Statistic(string deviceId, string name) =>
            contas.TryGetValue(deviceId, out var c) && c.estatisticas.TryGetValue(name, out var v) ? v : (int?)null;
    }

    public static class PlayFabClientAPI
    {
        static bool Sessao(Action<PlayFabError> erro)
        {
            if (PlayFabService.sessao != null) return true;
            erro?.Invoke(new PlayFabError { ErrorMessage = "Must be logged in to call this method" });
            return false;
        }

        /// <summary>
        /// PlayFabSettings.TitleId is never checked in this stub, unlike the PlayFab SDK, which
        /// refuses the call when no title id is set.
        /// </summary>
        public static void LoginWithAndroidDeviceID(LoginWithAndroidDeviceIDRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            if (!PlayFabService.contas.TryGetValue(request.AndroidDeviceId ?? "", out var conta))
            {
                if (!request.CreateAccount || string.IsNullOrEmpty(request.AndroidDeviceId))
                {
                    errorCallback?.Invoke(new PlayFabError { ErrorMessage = "User not found" });
                    return;
                }
                PlayFabService.contas[request.AndroidDeviceId] = conta = new PlayFabService.Conta();
            }
            PlayFabService.sessao = conta;
            resultCallback?.Invoke(new LoginResult());
        }

        public static void AddUsernamePassword(AddUsernamePasswordRequest request, Action<AddUsernamePasswordResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            if (!Sessao(errorCallback)) return;
            // Only empty fields are refused here, unlike PlayFab, which also checks the email
            // format, the length of the password and username, and whether the username is already
            // taken.
            var erro = new PlayFabError { ErrorMessage = "Invalid input parameters" };
            if (string.IsNullOrEmpty(request.Email)) erro.ErrorDetails["Email"] = new List<string> { "Email address is not valid." };
            if (string.IsNullOrEmpty(request.Password)) erro.ErrorDetails["Password"] = new List<string> { "Password is required." };
            if (string.IsNullOrEmpty(request.Username)) erro.ErrorDetails["Username"] = new List<string> { "Username is required." };
            if (erro.ErrorDetails.Count > 0) { errorCallback?.Invoke(erro); return; }
            var conta = PlayFabService.sessao;
            conta.email = request.Email; conta.senha = request.Password; conta.usuario = request.Username;
            resultCallback?.Invoke(new AddUsernamePasswordResult { Username = request.Username });
        }

        public static void UpdatePlayerStatistics(UpdatePlayerStatisticsRequest request, Action<UpdatePlayerStatisticsResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            if (!Sessao(errorCallback)) return;
            // Each value simply overwrites the stored one, unlike PlayFab, which refuses statistic
            // updates from a client unless the title allows them and combines values by the
            // statistic's aggregation setting.
            foreach (var s in request.Statistics) PlayFabService.sessao.estatisticas[s.StatisticName] = s.Value;
            resultCallback?.Invoke(new UpdatePlayerStatisticsResult());
        }

        public static void GetPlayerStatistics(GetPlayerStatisticsRequest request, Action<GetPlayerStatisticsResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            if (!Sessao(errorCallback)) return;
            resultCallback?.Invoke(new GetPlayerStatisticsResult
            {
                Statistics = PlayFabService.sessao.estatisticas.Select(e => new StatisticValue { StatisticName = e.Key, Value = e.Value }).ToList()
            });
        }
    }
}

namespace PlayFab.ClientModels
{
    public class LoginWithAndroidDeviceIDRequest { public string AndroidDeviceId; public bool CreateAccount; }
    public class LoginResult { }
    public class RegisterPlayFabUserResult { }
    public class AddUsernamePasswordRequest { public string Email, Password, Username; }
    public class AddUsernamePasswordResult { public string Username; }
    public class StatisticUpdate { public string StatisticName; public int Value; }
    public class UpdatePlayerStatisticsRequest { public List<StatisticUpdate> Statistics; }
    public class UpdatePlayerStatisticsResult { }
    public class GetPlayerStatisticsRequest { }
    public class StatisticValue { public string StatisticName; public int Value; }
    public class GetPlayerStatisticsResult { public List<StatisticValue> Statistics; }
}

namespace PlayFab.Json { internal class Namespace { } }
namespace Facebook.Unity { internal class Namespace { } }
