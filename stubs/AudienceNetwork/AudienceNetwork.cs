// Stand-in for the Audience Network ad SDK: only the namespace the scripts import; nothing of it is called.
namespace AudienceNetwork
{
}
