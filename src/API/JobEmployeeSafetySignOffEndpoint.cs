/*
 * Client for job safety sign-offs. One call posts the full sign-off form, another posts only the
 * supervisor signature fields, and the rest read single records or lists of assigned, completed or
 * outstanding sign-offs. Each method makes one request through the injected helper's client, using
 * GET for the parameterless lists and POST with an anonymous JSON body otherwise, and disposes the
 * response after reading it. Most methods throw an Exception carrying the reason phrase on a
 * non-success status, but AssignSignoffs reports that case as false instead.
 */
using HelperLibrary.API.Interfaces;
using HelperLibrary.Models;
using System.Net.Http;

namespace HelperLibrary.API
{
	public class JobEmployeeSafetySignOffEndpoint : IJobEmployeeSafetySignOff
	{
		private readonly IAPIHelper _apiHelper;

		public JobEmployeeSafetySignOffEndpoint(IAPIHelper apiHelper)
		{
			_apiHelper = apiHelper;
		}

		//endpoint for the employee is to create sign off
		public async Task<bool> CreateSignOff(JobEmployeeSafetySignOffModel model)
		{
			// Every form field, including Id, both signature blocks and CreatedDate, is sent as
			// one flat JSON object to the Update route, so these property names are the keys that
			// route receives.
			var data = new { model.Id, model.Employee, model.GeneralShedDuties, model.GeneralFieldDuties, model.TreePlanting, model.SummerStudent, model.Technician, model.FireResponse, model.CampsiteHost, model.TruckWash, model.ManualBrushing, model.ChemicalBrushing, model.GrassSeeding, model.FoliarTruck, model.HazzardAbatement, model.CampsiteMaintenance, model.PileBurning,
				model.Other, model.OtherText, model.EmployeeSignatureDate, model.EmployeeSignature, model.SupervisorSignature, model.SupervisorSignatureDate, model.CreatedDate };

			using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/JobEmployeeSignOff/Update", data))
			{
				if (response.IsSuccessStatusCode)
				{
					var result = await response.Content.ReadAsAsync<bool>();
					return result;
				}
				else
				{
					throw new Exception(response.ReasonPhrase);
				}
			}
		}

		/// <summary>
		/// GET with no body; results are read as the same model type that CreateSignOff sends.
		/// </summary>
		public async Task<List<JobEmployeeSafetySignOffModel>> GetSupervisorSignoffs()
		{
			using (HttpResponseMessage response = await _apiHelper.ApiClient.GetAsync("/api/JobEmployeeSignOff/GetSupervisorSignoffs"))
			{
				if (response.IsSuccessStatusCode)
				{
					var result = await response.Content.ReadAsAsync<List<JobEmployeeSafetySignOffModel>>();
					return result;
				}
				else
				{
					throw new Exception(response.ReasonPhrase);
				}
			}
		}

		public async Task<bool> SupervisorSignOff(JobEmployeeSafetySignOffModel model)
		{
			// Only the id, the supervisor signature, its date and the last-updated date are sent;
			// the employee's task flags are not part of this request.
			var data = new { model.Id, model.SupervisorSignature, model.SupervisorSignatureDate, model.LastUpdatedDate };

			using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/JobEmployeeSignOff/SupervisorSignOff", data))
			{
				if (response.IsSuccessStatusCode)
				{
					var result = await response.Content.ReadAsAsync<bool>();
					return result;
				}
				else
				{
					throw new Exception(response.ReasonPhrase);
				}
			}
		}

		public async Task<List<JobEmployeeSafetySignOffModel>> GetSignoffs(string userID)
		{
			// addProperties and onlyActiveJobs are always sent as true here; the caller controls
			// only userID.
			var data = new { userID, addProperties = true, onlyActiveJobs = true };

			using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/JobEmployeeSignOff/GetAll", data))
			{
				if (response.IsSuccessStatusCode)
				{
					var result = await response.Content.ReadAsAsync<List<JobEmployeeSafetySignOffModel>>();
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
			// The list is wrapped as {"users": [...]}, and an empty list is still sent.
			var data = new { users };

			using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/JobEmployeeSignOff/Assign", data))
			{
				// This method does not throw on a non-success status; it returns false, and on
				// success it returns true without reading the body.
				if (!response.IsSuccessStatusCode)
				{
					return false;
				}

				return true;
			}
		}

		public async Task<JobEmployeeSafetySignOffModel> GetJSBById(int Id)
		{
			var data = new { Id };

			using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/JobEmployeeSignOff/GetById", data))
			{
				if (response.IsSuccessStatusCode)
				{
					// A success response with no content object yields null, so callers must
					// handle null as well as the exception below.
					if (response.Content == null)
					{
						return null;
					}

					var result = await response.Content.ReadAsAsync<JobEmployeeSafetySignOffModel>();
					return result;
				}
				else
				{
					throw new Exception(response.ReasonPhrase);
				}
			}
		}

		public async Task<List<JobEmployeeSafetySignOffModel>> GetCompletedJSBs(List<string> users, DateTime start, DateTime end)
		{
			// Sent as the keys users, start and end, with both DateTime values serialized by the
			// JSON formatter.
			var data = new { users, start, end };

			using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/JobEmployeeSignOff/GetCompletedSignoffs", data))
			{
				if (response.IsSuccessStatusCode)
				{
					var result = await response.Content.ReadAsAsync<List<JobEmployeeSafetySignOffModel>>();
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
			// The result type here is OutstandingSignoffs, not the sign-off model used by the
			// other list calls.
			using (HttpResponseMessage response = await _apiHelper.ApiClient.GetAsync("/api/JobEmployeeSignOff/GetOutstandingSignoffs"))
			{
				if (response.IsSuccessStatusCode)
				{
					var result = await response.Content.ReadAsAsync<List<OutstandingSignoffs>>();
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
