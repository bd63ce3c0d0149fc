// Shows the next day's name above the object every frame.
setText("Today is " + days.Next());
