// Runs _SmallBasicProgram._Main as the program's entry point.
_SmallBasicProgram._Main();
