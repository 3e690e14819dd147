public enum CharacterState
{
    Running,
    Engaged,
    Acting
}
