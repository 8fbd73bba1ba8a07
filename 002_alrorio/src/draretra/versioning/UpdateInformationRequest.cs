namespace draretra.versioning
{
}
