/*
 * Turns a raw service response into a decoded table and an error code. IsValidResponse decodes the
 * JSON and rejects both a failed decode and a null result. It then reads the code field by enum
 * name and returns true only when that code is Ok, passing back the server message otherwise.
 * GetNativeErrorCode separately maps transport error strings by their leading HTTP status.
 */
using System.Collections;
using UnityEngine;

public class ServiceResponseValidator
{
	public ServiceResponseValidator()
	{
	}

	public bool IsValidResponse(string response, out Hashtable data, out WebServiceErrorCode errorCode, out string errorMessage)
	{
		object result = null;
		try
		{
			result = JSON.JsonDecode(response);
		}
		catch (System.Exception e)
		{
			Debug.LogError("Can't decode received JSON");
			data = null;
			errorCode = WebServiceErrorCode.JsonDecode;
			errorMessage = e.Message + " " + e.StackTrace;
			return false;
		}
		return CheckResult(result, response, out data, out errorCode, out errorMessage);
	}
	
	private bool CheckResult(object result, string response, out Hashtable data, out WebServiceErrorCode errorCode, out string errorMessage)
	{
		if (result == null)
		{
			data = null;
			errorCode = WebServiceErrorCode.JsonResult;
			errorMessage = "Result is null. Text = " + response;
			return false;
		}
		// A JSON value that is not an object becomes null here and is still passed on to the code
		// lookup.
		data = result as Hashtable;
		
		CheckErrorCode(data, out errorCode);
		return CheckErrorMessage(data, errorCode, out errorMessage);
	}
	
	private void CheckErrorCode (Hashtable data, out WebServiceErrorCode errorCode)
	{
		// A response with no code field defaults to the ServerError name, so it counts as a
		// failure.
		string serverErrorCode = (string) Helpers.GetHashtableValue(data, ServiceBase.RESPONSE_CODE_KEY, WebServiceErrorCode.ServerError.ToString(), isNullable: false); 
		object serverEnum = Helpers.GetEnumMemberFromName(typeof(WebServiceErrorCode), serverErrorCode);
		
		if (serverEnum != null)
		{
			errorCode = (WebServiceErrorCode)serverEnum;
		}
		else
		{
			Debug.LogWarning("Unrecognized WebServiceErrorCode=" + serverErrorCode);
			// A code name matching no WebServiceErrorCode member is also treated as ServerError.
			errorCode = WebServiceErrorCode.ServerError;
		}
	}
	
	private bool CheckErrorMessage (Hashtable data, WebServiceErrorCode errorCode, out string errorMessage)
	{
		if (errorCode != WebServiceErrorCode.Ok)
		{
			errorMessage = (string) Helpers.GetHashtableValue(data, ServiceBase.RESPONSE_ERROR_MESSAGE_KEY, string.Empty, isNullable: false);
			return false;
		}
		
		errorMessage = string.Empty;
		return true;
	}

	public WebServiceErrorCode GetNativeErrorCode(string error)
	{
		// Only the start of the string is checked, so "404 Not Found" gives NotFound; any status
		// not listed here, such as 400, falls through to ServerError.
		if (error.StartsWith("404"))
		{
			return WebServiceErrorCode.NotFound;
		}
		else if (error.StartsWith("500"))
		{
			return WebServiceErrorCode.InternalServerError;
		}
		else if (error.StartsWith("503"))
		{
			return WebServiceErrorCode.ServiceUnavailable;
		}
		else if (error.StartsWith("502"))
		{
			return WebServiceErrorCode.HttpException;
		}
		else if (error.StartsWith("401"))
		{
			return WebServiceErrorCode.NotAutorized;
		}
		else if (error.StartsWith("403"))
		{
			return WebServiceErrorCode.Forbidden;
		}
	
		return WebServiceErrorCode.ServerError;
	}
}
