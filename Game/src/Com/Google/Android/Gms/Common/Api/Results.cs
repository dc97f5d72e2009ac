/*
 * Declares a Result that reports a Status, and a callback whose argument is limited to Result
 * types.
 */
using GooglePlayGames.BasicApi;


namespace Com.Google.Android.Gms.Common.Api
{
	public interface Result {
		Status getStatus ();
		
	}
	
	public interface ResultCallback<R>			where R : Result
	{
		void onResult (R arg_Result_1);
	}
}
