-- Skill 1001: a single strike.
Skill_1001 = {
	id = 1001,
	damage = function(attack) return attack * 2 end,
}
