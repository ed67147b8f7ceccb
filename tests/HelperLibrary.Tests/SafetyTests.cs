/*
 * Tests the three sign-off flows against the shared service: job safety sign-offs, safety
 * orientations and meeting minutes. In the first two flows a form is assigned to a new employee,
 * signed by the employee, and then signed by a supervisor. The tests check which list the form
 * appears in at each step: outstanding, awaiting the supervisor, or completed within a date range.
 * Meeting minutes are signed by the attendee while signed in with their own password.
 */
namespace HelperLibrary.Tests;

/// <summary>
/// Job safety sign-offs, safety orientations and meeting minutes.
/// </summary>
[Collection("service")]
public class SafetyTests(ServiceFixture service)
{
    [Fact]
    public async Task JobSafetySignoffMovesFromOutstandingToCompleted()
    {
        var signoffs = new JobEmployeeSafetySignOffEndpoint(service.Api);
        var employee = await service.NewUser("Jess");
        Assert.True(await signoffs.AssignSignoffs(new List<string> { employee.Id }));
        // Outstanding forms show the employee as first name plus "Tester", the last name NewUser
        // gives.
        Assert.Contains(await signoffs.GetOutstandingSignoffs(), o => o.EmployeeName == "Jess Tester");

        var form = Assert.Single(await signoffs.GetSignoffs(employee.Id));
        Assert.Equal(employee.Id, form.Employee.Id);
        form.TreePlanting = true;
        form.EmployeeSignature = "Jess Tester";
        form.EmployeeSignatureDate = DateTime.Today;
        // A supervisor signature sent with the employee's sign-off is dropped, as the null read
        // back below shows.
        form.SupervisorSignature = "forged";
        Assert.True(await signoffs.CreateSignOff(form));
        var signed = await signoffs.GetJSBById(form.Id);
        Assert.True(signed.TreePlanting);
        Assert.Null(signed.SupervisorSignature);
        Assert.DoesNotContain(await signoffs.GetOutstandingSignoffs(), o => o.EmployeeName == "Jess Tester");
        // Once the employee has signed, the form leaves the outstanding list and waits for a
        // supervisor.
        Assert.Contains(await signoffs.GetSupervisorSignoffs(), f => f.Id == form.Id);

        signed.SupervisorSignature = "Ada Admin";
        signed.SupervisorSignatureDate = DateTime.Today;
        Assert.True(await signoffs.SupervisorSignOff(signed));
        // The supervisor recorded is the admin the request came from, whatever name was typed into
        // the signature.
        Assert.Equal(service.Admin.Id, (await signoffs.GetJSBById(form.Id)).Supervisor.Id);
        Assert.DoesNotContain(await signoffs.GetSupervisorSignoffs(), f => f.Id == form.Id);
        var users = new List<string> { employee.Id };
        Assert.Single(await signoffs.GetCompletedJSBs(users, DateTime.Today.AddDays(-1), DateTime.Today.AddDays(1)));
        // The completed form falls in a window from yesterday to tomorrow, but not in one that
        // starts tomorrow.
        Assert.Empty(await signoffs.GetCompletedJSBs(users, DateTime.Today.AddDays(1), DateTime.Today.AddDays(2)));

        // A helper made from an empty LoggedInUserModel cannot assign sign-offs, so the call
        // returns false.
        Assert.False(await new JobEmployeeSafetySignOffEndpoint(service.NewHelper(new LoggedInUserModel())).AssignSignoffs(users));
    }

    [Fact]
    public async Task SafetyOrientationIsSignedByEmployeeThenSupervisor()
    {
        var orientations = new SafetyOrientationEndpoint(service.Api);
        var employee = await service.NewUser("Remy");
        Assert.True(await orientations.AssignSignoffs(new List<string> { employee.Id }));
        Assert.Contains(await orientations.GetOutstandingSignoffs(), o => o.EmployeeName == "Remy Tester");

        var form = Assert.Single(await orientations.GetSignoffs(employee.Id));
        form.EmployeeSignature = "Remy Tester";
        form.EmployeeSignatureDate = DateTime.Today;
        Assert.True(await orientations.CreateSignOff(form));
        Assert.Contains(await orientations.GetSupervisorSignoffs(), f => f.Id == form.Id);
        // Until the supervisor signs, the orientation is not listed as completed.
        Assert.Empty(await orientations.GetCompletedSignoffs(new List<string> { employee.Id }, DateTime.Today.AddDays(-1), DateTime.Today));

        form.SupervisorSignature = "Ada Admin";
        form.SupervisorSignatureDate = DateTime.Today;
        // The same CreateSignOff call records the supervisor's signature on the second pass.
        Assert.True(await orientations.CreateSignOff(form));
        Assert.Equal("Ada Admin", (await orientations.GetSafetyOrientation(form.Id)).SupervisorSignature);
        Assert.DoesNotContain(await orientations.GetSupervisorSignoffs(), f => f.Id == form.Id);
        Assert.Single(await orientations.GetCompletedSignoffs(new List<string> { employee.Id }, DateTime.Today.AddDays(-1), DateTime.Today));
        // An orientation id that does not exist makes CreateSignOff return false.
        Assert.False(await orientations.CreateSignOff(new SafetyOrientation { Id = -1 }));
    }

    [Fact]
    public async Task MeetingMinutesAreSignedByTheAttendee()
    {
        var employee = await service.NewUser("Mina", "Minutes1!");
        await new MeetingMinutesEndpoint(service.Api).CreateMeetingMinutes(
            new MeetingMinutes { Name = "Spring safety", MeetingDate = DateTime.Today, Topics = "Bears" }, new List<string> { employee.Id }, service.Admin.Id);

        // The employee signs in with their own password, so the sign-off is made as that user
        // rather than as the admin.
        var asEmployee = new MeetingMinutesEndpoint(await service.SignIn(employee.EmailAddress, "Minutes1!"));
        var minutes = Assert.Single(await asEmployee.GetSignoffs(employee.Id));
        Assert.Equal(service.Admin.Id, minutes.Management.Id);
        Assert.True(await asEmployee.CreateSignOff(minutes));

        var signed = await asEmployee.GetMeetingMinutes(minutes.Id);
        // Signing stores the attendee's full name as the signature, while the management row stays
        // unsigned.
        Assert.Equal("Mina Tester", signed.EmployeeSignoffs.Single(s => s.EmployeeId == employee.Id).Signatue);
        Assert.Null(signed.EmployeeSignoffs.Single(s => s.IsManagement).Signatue);
        Assert.False(await asEmployee.CreateSignOff(new MeetingMinutes { Id = -1 }));
    }
}
