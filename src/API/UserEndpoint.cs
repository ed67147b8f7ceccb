/*
 * Wraps the user-related routes of a web API behind typed async methods, and every method sends
 * through the one shared IAPIHelper client held in _apiHelper. Most methods build a small
 * anonymous object holding only the fields that route needs, send it as a JSON POST (or issue a
 * GET when no input is needed), then deserialize the body into the return type on a success
 * status. A non-success status becomes an Exception carrying only the reason phrase, except in
 * ResetPassword, which reports it as false, and SaveCampsiteAssignment, which adds the response
 * body. The class keeps no state between calls, so the methods can be called in any order.
 */
using HelperLibrary.API.Interfaces;
using HelperLibrary.Models;

namespace HelperLibrary.API
{
    public class UserEndpoint : IUserEndpoint
    {
        /// <summary>
        /// Injected helper whose ApiClient sends every request in this class; it is stored once in
        /// the constructor and never replaced.
        /// </summary>
        private readonly IAPIHelper _apiHelper;

        public UserEndpoint(IAPIHelper apiHelper)
        {
            _apiHelper = apiHelper;
        }

        public async Task<List<UserModel>> GetAllUsers()
        {
            // The using block disposes the response, and with it the body stream, once the list
            // has been read or the exception thrown.
            using (HttpResponseMessage response = await _apiHelper.ApiClient.GetAsync("/api/User/Admin/GetAllUsers"))
            {
                if (response.IsSuccessStatusCode)
                {
                    // The result is declared nullable and returned unchecked, so a null from
                    // deserialization reaches the caller as is.
                    List<UserModel>? result = await response.Content.ReadAsAsync<List<UserModel>>();
                    return result;
                }
                else
                {
                    // The exception carries only the reason phrase, for example "Not Found" for a
                    // 404; the status code and body are not included.
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        public async Task<List<UserModel>> GetAllCampsiteUsers()
        {
            // Same GET-and-deserialize shape as GetAllUsers, against the campsite-user route.
            using (HttpResponseMessage response = await _apiHelper.ApiClient.GetAsync("/api/User/Admin/GetAllCampsiteUsers"))
            {
                if (response.IsSuccessStatusCode)
                {
                    List<UserModel>? result = await response.Content.ReadAsAsync<List<UserModel>>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        public async Task<bool> EditUser(UserModel model)
        {
            // The anonymous object fixes the JSON shape: keys take the model member names, so the
            // body holds Id, FirstName, LastName, EmailAddress, Archived, Roles and Certificates,
            // and no other UserModel members are sent.
            var data = new
            {
                model.Id,
                model.FirstName,
                model.LastName,
                model.EmailAddress,
                model.Archived,
                model.Roles,
                model.Certificates
            };
            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/User/Admin/EditUser", data))

            {
                if (response.IsSuccessStatusCode)
                {
                    // The body is read as a bool, so the server's answer decides the result; a
                    // success status alone does not make this return true.
                    bool result = await response.Content.ReadAsAsync<bool>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        public async Task CreateUser(CreateUserModel model)
        {
            // Only the four registration fields are sent, and no Id.
            var data = new
            {
                model.FirstName,
                model.LastName,
                model.EmailAddress,
                model.Password
            };
            // This posts to /api/User/Register rather than an Admin route, and the response body
            // is never read: success is signalled only by completing without an exception.
            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/User/Register", data))
            {
                if (!response.IsSuccessStatusCode)
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        public async Task<UserModel> GetUserById(string Id)
        {
            // The body carries Id together with an EmailAddress property sent empty, giving it the
            // same two keys as GetById below.
            var data = new
            {
                Id,
                EmailAddress = ""
            };
            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("api/User/Admin/GetUserById", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    // Null is returned only when the response has no Content object at all; a
                    // present but empty body still goes to ReadAsAsync.
                    if (response.Content == null)
                    {
                        return null;
                    }
                    UserModel result = await response.Content.ReadAsAsync<UserModel>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }
        /// <summary>
        /// Same request body and handling as GetUserById, but posted to the non-Admin
        /// /api/User/GetById route.
        /// </summary>
        public async Task<UserModel> GetById(string Id)
        {
            var data = new
            {
                Id,
                EmailAddress = ""
            };
            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/User/GetById", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    if (response.Content == null)
                    {
                        return null;
                    }
                    UserModel result = await response.Content.ReadAsAsync<UserModel>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        public async Task<Dictionary<string, string>> GetAllRoles(string accessLevel)
        {
            // Wrapping the string gives the body {"accessLevel": value}; the key keeps the
            // parameter's lower-case spelling.
            var access = new
            {
                accessLevel
            };
            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/User/Admin/GetAllRoles", access))
            {
                if (response.IsSuccessStatusCode)
                {
                    // Roles come back as string-to-string pairs, deserialized straight from a JSON
                    // object.
                    Dictionary<string, string> result = await response.Content.ReadAsAsync<Dictionary<string, string>>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }
        public async Task<List<CertificateModel>> GetUserCertificates(string Id)
        {
            // The body is {"Id": value}; a missing Content object yields null rather than an empty
            // list.
            var data = new
            {
                Id
            };
            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/User/GetUserCertificates", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    if (response.Content == null)
                    {
                        return null;
                    }
                    List<CertificateModel> result = await response.Content.ReadAsAsync<List<CertificateModel>>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }
        public async Task<List<CrewListModel>> GetCrewList(string Id)
        {
            // Same body and null handling as GetUserCertificates, but the result is read as a list
            // of CrewListModel.
            var data = new
            {
                Id
            };
            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/User/GetCrewList", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    if (response.Content == null)
                    {
                        return null;
                    }
                    List<CrewListModel> result = await response.Content.ReadAsAsync<List<CrewListModel>>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }
        public async Task<List<CampsiteModel>> GetAllCampsiteCategories()
        {
            // GET with no input; returns null when the response lacks Content, otherwise the
            // deserialized list of CampsiteModel.
            using (HttpResponseMessage response = await _apiHelper.ApiClient.GetAsync("/api/User/GetAllCampsiteCategories"))
            {
                if (response.IsSuccessStatusCode)
                {
                    if (response.Content == null)
                    {
                        return null;
                    }
                    List<CampsiteModel> result = await response.Content.ReadAsAsync<List<CampsiteModel>>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        public async Task<bool> ResetPassword(ResetPasswordModel model)
        {
            // Only EmailAddress and Password are sent.
            var data = new
            {
                model.EmailAddress,
                model.Password
            };
            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/User/ResetPassword", data))
            {
                // Failure is reported as false instead of an exception, and the body is ignored
                // either way, so true means only that the status was in the 200–299 range.
                if (!response.IsSuccessStatusCode)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        public async Task<bool> SaveCampsiteAssignment(List<CampsiteUserAssignment> assignment, string UserId)
        {
            // Everything, including the exceptions thrown inside this try, is caught below and
            // rethrown with a method-name prefix.
            try
            {
                // Produces {"assignment": [...], "UserId": value}; the list key keeps the
                // parameter's lower-case name.
                var data = new
                {
                    assignment,
                    UserId
                };

                using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/User/SaveCampsiteAssignment", data))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        // The media type must equal application/json exactly; any other type, even
                        // on a success status, becomes an exception.
                        if (response.Content.Headers.ContentType.MediaType == "application/json")
                        {
                            bool result = await response.Content.ReadAsAsync<bool>();
                            return result;
                        }
                        else
                        {
                            throw new Exception("Unexpected content type.");
                        }
                    }
                    else
                    {
                        // On failure the response body is read as text so that the server's error
                        // detail is included in the message.
                        string responseContent = await response.Content.ReadAsStringAsync();
                        throw new Exception("Error: " + response.ReasonPhrase + ", Details: " + responseContent);
                    }
                }
            }
            catch (Exception ex)
            {
                // Only ex.Message is carried into the new exception. Example: a 400 with body "bad
                // id" ends as "Exception in SaveCampsiteAssignment: Error: Bad Request, Details:
                // bad id".
                throw new Exception("Exception in SaveCampsiteAssignment: " + ex.Message);
            }
        }


        public async Task<List<CampsiteUserAssignment>> GetCampsiteUserAssignment(string Id)
        {
            var data = new
            {
                Id
            };
            // The body is {"Id": value}; the result uses the same CampsiteUserAssignment type that
            // SaveCampsiteAssignment sends.
            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/User/GetCampsiteUserAssignment", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    if (response.Content == null)
                    {
                        return null;
                    }
                    List<CampsiteUserAssignment> result = await response.Content.ReadAsAsync<List<CampsiteUserAssignment>>();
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
