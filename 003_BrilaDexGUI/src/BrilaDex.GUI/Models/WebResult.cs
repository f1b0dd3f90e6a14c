/*
 * Pairs content of any type with a WebResultType.
 */
namespace BrilaDex.GUI.Models
{
	public class WebResult
	{
		public WebResultType Type { get; set; }
		public object Content { get; set; }

		public WebResult(object content, WebResultType type)
		{
			Content = content;
			Type = type;
		}
	}
}
