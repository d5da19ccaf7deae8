/*
 * Fetches the current stream info for a radio channel by posting a command to an HTTP endpoint and
 * deserializing the JSON reply into a CurrentlyStreamingDto.
 */
using SydeVan.DTOs;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace SydeVan.Services
{
    public class ApiService
    {
        private HttpClient _client;
        public ApiService()
        {
            _client = new HttpClient();
        }

        public async Task<CurrentlyStreamingDto> GetCurrentlyStreamingInfo(string radio)
        {
            // The endpoint comes from SYDEVAN_API_URL when that variable is set; a null radio is
            // sent as an empty channel value.
            var result = await _client.PostAsync(Environment.GetEnvironmentVariable("SYDEVAN_API_URL") ?? "https://radio.hrt.hr/api/stream/", new StringContent($"command=get_stream_info&channel={Uri.EscapeDataString(radio ?? string.Empty)}"));
            result.EnsureSuccessStatusCode();

            var json = await result.Content.ReadAsStringAsync();

            var streamingInfo = JsonConvert.DeserializeObject<CurrentlyStreamingDto>(json);

            return streamingInfo;
        }
    }
}
