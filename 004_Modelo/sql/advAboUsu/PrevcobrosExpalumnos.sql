-- advAboUsu: which enrolment line of a student's case (inumexpalum, iyearexpalum, ilineaexpalum) each payment forecast (prevcobros.id) collects; id is the identity.
CREATE TABLE [dbo].[PrevcobrosExpalumnos] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idprevcobros] int NOT NULL,
    [inumexpalum] int NOT NULL,
    [iyearexpalum] int NOT NULL,
    [ilineaexpalum] int NOT NULL,
    CONSTRAINT [PK_PrevcobrosExpalumnos] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
