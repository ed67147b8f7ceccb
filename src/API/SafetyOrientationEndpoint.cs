/*
 * Client-side wrapper for safety orientation sign-off calls, routed through the injected
 * IAPIHelper's HttpClient. Each method either POSTs an anonymous JSON body or issues a GET, then
 * reads the response into a bool, a single SafetyOrientation or a list. Most failures throw an
 * Exception carrying the reason phrase. AssignSignoffs instead reports any non-success status as
 * false.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using HelperLibrary.API.Interfaces;
using HelperLibrary.Models;

namespace HelperLibrary.API
{
	public class SafetyOrientationEndpoint : ISafetyOrientationEndpoint
	{
		/// <summary>
		/// The shared helper whose ApiClient sends every request in this class.
		/// </summary>
		private readonly IAPIHelper _apiHelper;

		public SafetyOrientationEndpoint(IAPIHelper apiHelper)
		{
			_apiHelper = apiHelper;
		}

		public async Task<bool> CreateSignOff(SafetyOrientation model)
		{
			// The body copies seven of the model's fields under their own names: Id, Employee,
			// both signatures and both signature dates, and LastUpdatedDate.
			var data = new
			{
				model.Id,
				model.Employee,
				model.EmployeeSignatureDate,
				model.EmployeeSignature,
				model.SupervisorSignature,
				model.SupervisorSignatureDate,
				model.LastUpdatedDate
			};
			//this is used on the user side for when they go sign
			using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/SafetyOrientation/Update", data))
			{
				if (response.IsSuccessStatusCode)
				{
					// The returned bool is whatever the server writes in the body, which is
					// separate from the HTTP status already checked above.
					bool result = await response.Content.ReadAsAsync<bool>();
					return result;
				}
				else
				{
					throw new Exception(response.ReasonPhrase);
				}
			}
		}

		public async Task<List<SafetyOrientation>> GetSignoffs(string userID)
		{
			// The JSON property is named employeeID rather than userID. Both flags are fixed at
			// true on every call, so callers cannot change them.
			var data = new
			{
				employeeID = userID,
				completedOnly = true,
				outstandingOnly = true,
			};

			//we have to do it like this since this endpoint takes parameters
			using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/SafetyOrientation/GetAll", data))
			{
				if (response.IsSuccessStatusCode)
				{
					List<SafetyOrientation> result = await response.Content.ReadAsAsync<List<SafetyOrientation>>();

					return result;
				}
				else
				{
					throw new Exception(response.ReasonPhrase);
				}
			}
		}

		public async Task<List<SafetyOrientation>> GetSupervisorSignoffs()
		{
			//to get list of completed and uncompleted signoffs for a supervisor
			using (HttpResponseMessage response = await _apiHelper.ApiClient.GetAsync("/api/SafetyOrientation/GetSupervisorSignoffs"))
			{
				if (response.IsSuccessStatusCode)
				{
					List<SafetyOrientation> result = await response.Content.ReadAsAsync<List<SafetyOrientation>>();

					return result;
				}
				else
				{
					throw new Exception(response.ReasonPhrase);
				}
			}
		}

		public async Task<bool> AssignSignoffs(List<string> users)
		{
			var data = new
			{
				users
			};
			//this is used on the admin side to assign users to supervisors
			using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/SafetyOrientation/Assign", data))
			{
				// The response body is never read here; the status code alone decides the result.
				if (response.IsSuccessStatusCode)
				{
					return true;
				}
				else
				{
					// Unlike the other methods, a failure returns false instead of throwing, so
					// callers must check the returned value.
					return false;
				}
			}
		}

		public async Task<List<SafetyOrientation>> GetCompletedSignoffs(List<string> users, DateTime start, DateTime end)
		{
			//this is used only for admin usage
			var data = new
			{
				users,
				start,
				end
			};

			// Posts the list of user ids together with the start and end of the date range.
			using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/SafetyOrientation/GetCompletedSignoffs", data))
			{
				if (response.IsSuccessStatusCode)
				{
					List<SafetyOrientation> result = await response.Content.ReadAsAsync<List<SafetyOrientation>>();

					return result;
				}
				else
				{
					throw new Exception(response.ReasonPhrase);
				}
			}
		}

		public async Task<SafetyOrientation> GetSafetyOrientation(int Id)
		{
			var data = new
			{
				Id
			};
			//this is just used to get pdf version of the signoff
			using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/SafetyOrientation/GetById", data))
			{
				if (response.IsSuccessStatusCode)
				{
					// If the response carries no content object, the method returns null instead
					// of trying to deserialize.
					if (response.Content == null)
					{
						return null;
					}

					SafetyOrientation result = await response.Content.ReadAsAsync<SafetyOrientation>();

					return result;
				}
				else
				{
					throw new Exception(response.ReasonPhrase);
				}
			}
		}

		public async Task<List<OutstandingSignoffs>> GetOutstandingSignoffs()
		{
			// Plain GET with no parameters, read as a list of OutstandingSignoffs.
			using (HttpResponseMessage response = await _apiHelper.ApiClient.GetAsync("/api/SafetyOrientation/GetOutstandingSignoffs"))
			{
				if (response.IsSuccessStatusCode)
				{
					List<OutstandingSignoffs> result = await response.Content.ReadAsAsync<List<OutstandingSignoffs>>();

					return result;
				}
				else
				{
					throw new Exception(response.ReasonPhrase);
				}
			}
		}
	}
}
