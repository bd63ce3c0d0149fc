/*
 * Script object that cycles through weekday names from Monday; Next and Prev step first and then
 * return, so the first Next gives Tuesday.
 */
using Jurassic.Library;

public class jsDayIterator : ObjectInstance {
	int i = 0;
	string[] days = new string[7] {"Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday", "Sunday"};
	public jsDayIterator (Jurassic.ScriptEngine engine) : base(engine) {
		 this.PopulateFunctions();
	}
	
	[JSFunction(Name = "Next")]
	public string jsNext() {
		i++;
		i %= 7;
		return days[i];
	}
	
	[JSFunction(Name = "Prev")]
	public string jsPrev() {
		i--;
		if (i == -1)
			i += 7;
		i %= 7;
		return days[i];
	}
	
	[JSFunction(Name = "Set")]
	public string jsSet(int n) {
		// Adding 7 folds negative values in: n = -1 gives 6, which is Sunday.
		i = (n % 7 + 7) % 7;
		return days[i];
	}
}
