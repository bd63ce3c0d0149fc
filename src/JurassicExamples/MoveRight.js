// Moves the object a tenth of a unit to the right every frame.
var position = getPosition();
setPosition(new Vector(position.x + 0.1, position.y, position.z));
